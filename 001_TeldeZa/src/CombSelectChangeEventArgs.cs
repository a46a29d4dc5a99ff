/*
 * Event data for a selection change, with a flag and a userValue; the constructor clears both, so
 * a handler sees no forced notification and no value until the raiser sets them.
 */
namespace TeldeZa
{
    using System;
	using LorlaLio.DBAccess;

    public   class   CombSelectChangeEventArgs   :   EventArgs
	{ 
            /// <summary>
            ///  必须触发通知
            /// </summary>
            public bool DropTrigger;
            /// <summary>
            ///  当前名称
            /// </summary>
            public userValue curvalue;
            /// <summary>
            ///  初始化
            /// </summary>
            public  CombSelectChangeEventArgs()
            {
                // Defaults to false, so a handler must not assume a notification was forced unless
                // the raiser sets this.
                DropTrigger = false;
                curvalue = null;
            }
	};
}
