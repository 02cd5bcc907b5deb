/*
 * Compile-time constants giving the start and size of each block in an image of eeprom_size 4096,
 * plus item counts; the status, event queue and recall blocks each start where the previous one
 * ends.
 */
using System.Windows.Forms;

namespace interface_Z16
{
    ///<summary>
    /// Device_Map memory layout and size constants
    ///</summary>
 class Device_Map
    {
        public const int eeprom_size = 4096;
        public const int User_Temporary = 48;
        public const int User_Keyswitch = 49;
        public const int User_AutoArm = 50;
        public const int User_QuickArm = 51;
        public const int config_start = 0;
        public const int config_size = 731;
        public const int status_start = 746;
        public const int status_size = 32;
        /// <summary>
        /// Derived starts: 746 + 32 = 778 for the event queue, 778 + 1600 = 2378 for recall, and
        /// 2378 + 34 = 2412 for map_EndImage; config ends at 731, so 731 to 745 sit between config
        /// and status.
        /// </summary>
        public const int eventq_start = status_start + status_size;
        public const int eventq_size = 1600;
        public const int recall_start = eventq_start + eventq_size;
        public const int recall_size = 34;
        public const int map_EndImage = recall_start + recall_size;

        public const int Number_Zones = 16;
        public const int Number_Areas = 4;
        public const int Number_Users = 48;
        public const int Number_Outputs = 5;
        public const int Number_Events = 100;
        public const int Number_Phones = 6;
        public const int Digits_Phone = 20;
        public const int Digits_User = 8;
        public const int Number_Recalls = 32;
    }
}
