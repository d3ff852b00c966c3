/*
 * Each setting reads and writes the registry on every access, with no cached copy; the Sound flag
 * is stored as 1 or 0.
 */
using Evrafen.Registry;

namespace Evrafen
{
    /// <summary>
    /// Program settings, kept in the registry.
    /// </summary>
    public static class Settings
    {
        public static int SensorCount
        {
            get { return Restore.Read("SensorCount", 0); }
            set { Save.Write("SensorCount", value); }
        }

        public static bool Sound
        {
            get { return Restore.Read("Sound", 0) != 0; }
            set { Save.Write("Sound", value ? 1 : 0); }
        }
    }
}
