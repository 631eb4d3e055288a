/*
 * Spawns each effect or helper script on bare game objects, steps the engine in 0.02 s frames and
 * checks the objects, transforms, shader keywords and material values the script leaves. Frames
 * convert to time at fifty per second, so 420 frames are 8.4 s.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityHost;
using UnityStandardAssets.Water;
using Xunit;

/// <summary>Effect scripts: camera swaps and shakes, spawns, bursts, water material and batching, over 0.02 s frames.</summary>
public class EffectScriptTests : EngineTest
{
    [Fact]
    public void CamerasSwapEveryEightSecondsAtTheTopOfTheFade()
    {
        rotate1 switcher = Spawn<rotate1>();
        switcher.cam = new GameObject("cam");
        switcher.cam_copy = new GameObject("cam copy");
        switcher.cam_copy.SetActive(false);
        // The first swap falls between 8.4 s and 8.8 s (frames 420 to 440), and the swap back
        // falls between 17.4 s and 18 s (frames 870 to 900).
        Engine.Step(420);
        Assert.True(switcher.cam.activeSelf);
        Engine.Step(20);
        Assert.False(switcher.cam.activeSelf);
        Assert.True(switcher.cam_copy.activeSelf);
        Engine.Step(430);
        Assert.True(switcher.cam_copy.activeSelf);
        Engine.Step(30);
        Assert.True(switcher.cam.activeSelf);
        Assert.False(switcher.cam_copy.activeSelf);
    }

    [Fact]
    public void SpawnsOneCopyWithItsChildrenAtFiveZeroFive()
    {
        var soldier = new GameObject("hide idle2");
        soldier.transform.position = new Vector3(1, 2, 3);
        Child(soldier, "hand").transform.localPosition = new Vector3(0, 0, 1);
        instant2 spawner = Spawn<instant2>();
        spawner.hideidle2 = soldier.transform;
        Engine.Step(3);
        Transform[] copies = Object.FindObjectsOfType<Transform>().Where(t => t.name == "hide idle2(Clone)").ToArray();
        Transform copy = Assert.Single(copies);
        // The copy lands at (5,0,5) whatever the source's (1,2,3). Its child keeps the local
        // offset (0,0,1), so it sits at (5,0,6), while the source stays where it was.
        Near(new Vector3(5, 0, 5), copy.position);
        Near(new Vector3(5, 0, 6), copy.Find("hand").position);
        Near(new Vector3(1, 2, 3), soldier.transform.position);
    }

    [Fact]
    public void SandBurstsWhereAColliderEntersTheTrigger()
    {
        CollisionDetection sand = Spawn<CollisionDetection>();
        sand.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        var horse = new GameObject("horse");
        horse.AddComponent<BoxCollider>();
        horse.transform.position = new Vector3(3, 0, 0);
        // At x=3 the horse's box doesn't reach the trigger, so nothing bursts yet; at x=0.5 the
        // two boxes overlap.
        Engine.Step();
        Assert.Empty(Object.FindObjectsOfType<ParticleSystem>());
        horse.transform.position = new Vector3(0.5f, 0, 0);
        Engine.Step(3);
        ParticleSystem burst = Assert.Single(Object.FindObjectsOfType<ParticleSystem>());
        Assert.Equal("sandParticleStartScene(Clone)", burst.name);
        Near(new Vector3(0.5f, 0, 0), burst.transform.position);
        Near(new Vector3(20, 0, 0), burst.transform.eulerAngles);
        // Leaving the trigger and entering again, this time from above, makes a second burst, so
        // every entry counts.
        horse.transform.position = new Vector3(3, 0, 0);
        Engine.Step();
        horse.transform.position = new Vector3(0, 0.8f, 0);
        Engine.Step();
        Assert.Equal(2, Object.FindObjectsOfType<ParticleSystem>().Length);
    }

    [Fact]
    public void ChildrenMoveUpAndKeepTheirPlaceWhenTheirHolderGoes()
    {
        var top = new GameObject("top");
        top.transform.position = new Vector3(0, 5, 0);
        GameObject holder = Child(top, "holder");
        holder.transform.localPosition = new Vector3(1, 0, 0);
        holder.transform.localRotation = Quaternion.Euler(0, 90, 0);
        GameObject a = Child(holder, "a"), b = Child(holder, "b");
        a.transform.localPosition = new Vector3(0, 0, 2);
        holder.AddComponent<DetachChildrenAndDestroy>();
        var root = new GameObject("root");
        root.transform.position = new Vector3(0, 0, 7);
        GameObject c = Child(root, "c");
        root.AddComponent<DetachChildrenAndDestroy>();
        Engine.Step();
        Assert.False(holder);
        Assert.False(root);
        Assert.Equal(new[] { a.transform, b.transform }, top.transform.Cast<Transform>());
        // The holder sits at (1,5,0), turned 90° about y, which maps a's local (0,0,2) to world
        // (3,5,0) facing +x; the check is that this world placement is unchanged after the move.
        Near(new Vector3(3, 5, 0), a.transform.position);
        Near(Vector3.right, a.transform.forward);
        Assert.True(c);
        // A holder with no parent leaves its child at the scene root, still at (0,0,7).
        Assert.Null(c.transform.parent);
        Near(new Vector3(0, 0, 7), c.transform.position);
    }

    [Theory]
    [InlineData(typeof(PeriodicShake), false)]
    [InlineData(typeof(PerlinShake), false)]
    [InlineData(typeof(RandomShake), true)]
    public void ShakeJittersTheMainCameraThenPutsItBack(System.Type script, bool world)
    {
        var rig = new GameObject("rig");
        rig.transform.position = new Vector3(10, 0, 0);
        GameObject cam = Child(rig, "Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.localPosition = new Vector3(1, 2, 3);
        // Each script has its own switch that starts a shake, and the pattern match sets whichever
        // one this case added.
        switch (new GameObject("shaker").AddComponent(script))
        {
            case PeriodicShake p: p.shakeIt = true; break;
            case PerlinShake p: p.test = true; break;
            case RandomShake r: r.test = true; break;
        }
        Vector3 Shaken() => world ? cam.transform.position : cam.transform.localPosition;
        Engine.Step(10);
        // Periodic and Perlin shakes jitter local x and y around zero, while RandomShake jitters
        // world x and y around (10,0,0)+(1,2,3)=(11,2,3). Every case stays within 0.1 and keeps z
        // at 3.
        Vector3 shaken = Shaken(), centre = world ? new Vector3(11, 2, 3) : Vector3.zero;
        Assert.InRange(shaken.x, centre.x - 0.1f, centre.x + 0.1f);
        Assert.InRange(shaken.y, centre.y - 0.1f, centre.y + 0.1f);
        Assert.Equal(3f, shaken.z, 4);
        Engine.Step();
        // One more frame must move the camera again, which shows a live jitter rather than a fixed
        // offset.
        Assert.NotEqual(shaken, Shaken());
        // After 31 frames (0.62 s) the shake is over and the local position is back at (1,2,3).
        Engine.Step(20);
        Near(new Vector3(1, 2, 3), cam.transform.localPosition);
    }

    [Fact]
    public void DisplacementKeywordFollowsTheComponentsEnabledState()
    {
        // GerstnerDisplace is Displace under another name; its messages are found on the base class.
        var water = new GameObject("water");
        GerstnerDisplace displace = water.AddComponent<GerstnerDisplace>();
        Assert.NotNull(water.GetComponent<WaterBase>());
        Engine.Step();
        // When enabled, the component sets the ON keyword and clears OFF; when disabled, it does
        // the reverse.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Engine.Step();
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        displace.enabled = true;
        // No frame is stepped after re-enabling, so the keyword switch happens on enable itself.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
    }

    [Fact]
    public void VortexHandsItsValuesToItsMaterialEachFrameItsCameraRenders()
    {
        var eye = new GameObject("eye");
        Camera cam = eye.AddComponent<Camera>();
        VortexEffect vortex = eye.AddComponent<VortexEffect>();
        vortex.angle = 90;
        Engine.Step();
        // The material is held behind ImageEffectBase's non-public property, so it is read here by
        // reflection.
        var material = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vortex);
        Assert.Equal(90, material.GetFloat("_Angle"));
        // Only the angle was set, so the centre (0.5,0.5) and radius (0.4,0.4) come from values
        // the test never touched, packed into one vector.
        Assert.Equal(new Vector4(0.5f, 0.5f, 0.4f, 0.4f), material.GetVector("_CenterRadius"));
        cam.enabled = false;
        vortex.angle = 10;
        Engine.Step();
        // With the camera disabled nothing renders, so the new angle of 10 never reaches the
        // material.
        Assert.Equal(90, material.GetFloat("_Angle"));
    }

    [Fact]
    public void SpecularLightingGivesTheWaterTheLightsForward()
    {
        var water = new GameObject("water");
        SpecularLighting specular = water.AddComponent<SpecularLighting>();
        var sun = new GameObject("sun");
        sun.transform.rotation = Quaternion.Euler(0, 90, 0);
        specular.specularLight = sun.transform;
        Engine.Step();
        // A sun turned 90° about y faces +x, and that forward is written to the water material as
        // _WorldLightDir.
        Near(Vector3.right, water.GetComponent<WaterBase>().sharedMaterial.GetVector("_WorldLightDir"));
    }

    [Fact]
    public void WaterShaderHelperSetsTheDefaultOrTheLightsDirection()
    {
        var sea = new GameObject("sea");
        sea.AddComponent<MeshRenderer>();
        WaterShaderHelper helper = sea.AddComponent<WaterShaderHelper>();
        Engine.Step();
        Material mat = sea.GetComponent<Renderer>().material;
        // With no light set, the helper writes (0.7,0.7,0) and caps the shader's LOD at 300.
        Near(new Vector3(0.7f, 0.7f, 0), mat.GetVector("_WorldLightDir"));
        Assert.Equal(300, mat.shader.maximumLOD);
        var sun = new GameObject("sun");
        sun.transform.rotation = Quaternion.Euler(90, 0, 0);
        helper.lightDir = sun.transform;
        Engine.Step();
        // A sun pitched 90° about x faces straight down, and the next frame passes that forward
        // on.
        Near(Vector3.down, mat.GetVector("_WorldLightDir"));
    }

    [Fact]
    public void ChildRenderersAreBatchedStaticOnceAtFrameTen()
    {
        var town = new GameObject("town");
        GameObject house = Child(town, "house"), roof = Child(house, "roof"), empty = Child(town, "empty");
        house.AddComponent<MeshRenderer>();
        roof.AddComponent<MeshRenderer>();
        RunTimeStaticBatching batching = town.AddComponent<RunTimeStaticBatching>();
        Engine.Step(9);
        Assert.False(house.isStatic);
        Engine.Step();
        // Renderers are gathered through nested levels in hierarchy order, and the empty child,
        // which has no renderer, is left out.
        Assert.Equal(new[] { house, roof }, batching.obj);
        Assert.True(house.isStatic && roof.isStatic);
        Assert.False(empty.isStatic);
        GameObject shed = Child(town, "shed");
        shed.AddComponent<MeshRenderer>();
        Engine.Step(10);
        // A renderer added later stays non-static, so the gathering runs only once.
        Assert.False(shed.isStatic);
    }
}
