/*
 * Selects between the rear and the front camera.
 */
namespace BOOSTER
{
    public enum CameraOptions
    {
        Rear,
        Front
    }
}
