// Stand-in for the Master Audio plugin (DarkTonic.MasterAudio.MasterAudio), as the game calls it:
// PlaySound(group) and MasterVolumeLevel. There is no sound device, so each sound is one printed
// line with the group name and the master volume it would play at.
using System.Globalization;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        /// <summary>The master volume, 0 (silent) to 1.</summary>
        public static float MasterVolumeLevel { get; set; } = 1f;

        public static void PlaySound(string sType)
        {
            Debug.Log("MasterAudio: play \"" + sType + "\" at volume "
                + MasterVolumeLevel.ToString(CultureInfo.InvariantCulture));
        }
    }
}
