/*
 * Declares a no-argument click delegate and a struct holding one replay file's name, vehicle
 * number, time, description, parameter count and an attached object.
 */
namespace VDS.Forms
{
    public delegate void CheckBoxClick();

    public struct ReplayFile
    {
        public string FileName;
        public string VehicleNUM;
        public string FileTime;
        public string FileDescription;
        public int FileParameterCount;
        public object RefObject;
    }
}
