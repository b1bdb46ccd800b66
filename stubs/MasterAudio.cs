// Stand-in for the Master Audio plugin (DarkTonic.MasterAudio.MasterAudio), as the game calls it:
// PlaySound(group) and MasterVolumeLevel. There is no sound device, so each sound is one printed
// line with the group name and the master volume it would play at.
using System.Globalization;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        static float masterVolumeLevel = 1f;

        /// <summary>The master volume, 0 (silent) to 1.</summary>
        public static float MasterVolumeLevel
        {
            get { return masterVolumeLevel; }
            set { masterVolumeLevel = value; }
        }

        public static void PlaySound(string sType)
        {
            Debug.Log("MasterAudio: play \"" + sType + "\" at volume "
                + masterVolumeLevel.ToString(CultureInfo.InvariantCulture));
        }
    }
}
