/*
 * Enumerates two light probe volume types; Fixed is zero, the default value.
 */
namespace SimpleLightProbePlacer
{
    public enum LightProbeVolumeType
    {
        Fixed,
        Float,
    }
}
