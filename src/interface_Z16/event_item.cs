using System;

namespace interface_Z16
{
    /// <summary>
    ///  event item class
    /// </summary>
    class event_item
    {
        private DateTime _tm;
        private byte _eventId;
        private byte _param;
        private byte _area;
        private byte _phone;
        /// <summary>
        /// This raw panel time value is what import converts into hours, minutes and seconds.
        /// </summary>
        private ushort _paneltime;


        private event_item(DateTime tm, byte event_id, byte param, byte area, byte phone) 
        {
            _tm = tm;
            _eventId = event_id;
            _param = param;
            _area = area;
            _phone = phone;
        }



        private event_item() //default constructor
        {
            _tm = DateTime.Now;

        }
        private event_item(byte phone)
        {
            _phone = phone;

        }


        private void import(byte[] buf)
        {


            // The value is read as a count of 2-second ticks. For example, a panel time of 95
            // gives seconds = 95%30*2 = 10, the seconds part within the minute.
            ushort seconds=System.Convert.ToUInt16 (_paneltime%30*2);
            // For example, 95/30 = 3.
            ushort minutes=System.Convert.ToUInt16(_paneltime / 30);
            
            // For example, 3/60 = 0.
            ushort hours=System.Convert.ToUInt16 (minutes/ 60);
            //update minutes
            minutes= System.Convert.ToUInt16(minutes % 60);

        }

    }

}
