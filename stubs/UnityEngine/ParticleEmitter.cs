// Stand-in for Unity's legacy ParticleEmitter: it keeps whether it emits. Nothing is drawn.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
