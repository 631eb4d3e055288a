/*
 * Sets the scene's global fog from a FogType value. On an iPad 2 fog is switched off and nothing
 * else changes. On other devices fog is switched on and each known type sets the colour, the mode
 * and either linear distances or an exponential density. The default branch enables fog but keeps
 * whatever colour and parameters were already in RenderSettings.
 */
using UnityEngine;

public class FogConfiguration : MonoBehaviour {

    public static void FogConfigAccToLevelType(FogType fogtype)
    {
        // The iPad 2 check comes before the switch, so no type can turn fog back on for that
        // device.
        if (!SceneLoader.isIpad2)
            RenderSettings.fog = true;
        else
        {
            RenderSettings.fog = false;
            return;
        }
        switch (fogtype) 
        {
            case FogType.LB:
                RenderSettings.fogColor = new Color(220.0f / 255.0f, 252.0f / 255.0f, 1f, 1f);
                // Only the LB type uses linear fog, which starts at 100 units and is fully dense
                // at 7500. Every other listed type is exponential, so fogStartDistance and
                // fogEndDistance do not apply to them.
                RenderSettings.fogMode = FogMode.Linear;
                RenderSettings.fogStartDistance = 100.0f;
                RenderSettings.fogEndDistance = 7500.0f;
                break;

            case FogType.E002Y:
                // The Y types share this colour with 0.118 alpha, while the B types use an opaque
                // colour.
                RenderSettings.fogColor = new Color(248.0f / 255.0f, 1, 1, 0.118f);
                RenderSettings.fogMode = FogMode.Exponential;
                RenderSettings.fogDensity = 0.0005f;

                break;

            case FogType.E001Y:
                RenderSettings.fogColor = new Color(248.0f / 255.0f, 1, 1, 0.118f);
                RenderSettings.fogMode = FogMode.Exponential;
                RenderSettings.fogDensity = 0.0005f;

                break;

            case FogType.E002B:
                RenderSettings.fogColor = new Color(220.0f / 255.0f, 252.0f / 255.0f, 1f, 1f);
                RenderSettings.fogMode = FogMode.Exponential;
                RenderSettings.fogDensity = 0.0005f;

                break;

            case FogType.E001B:
                RenderSettings.fogColor = new Color(220.0f/255.0f, 252.0f/255.0f, 1f, 1f);
                RenderSettings.fogMode = FogMode.Exponential;
                RenderSettings.fogDensity = 0.0005f;

                break;

            case FogType.E005Y:
                RenderSettings.fogColor = new Color(248.0f/255.0f, 1, 1, 0.118f);
                RenderSettings.fogMode = FogMode.Exponential;
                // E005Y has the lowest density of the listed types, 0.0002 against 0.0005.
                RenderSettings.fogDensity = 0.0002f;

                break;
                
                
            
            default:
                

                break;
        } 
    }

}
