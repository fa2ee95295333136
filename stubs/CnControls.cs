// Stand-in for the on-screen joystick (CnControls, a touch device): reads the engine stand-in's
// input axis of the same name, which the host sets.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
    }
}
