using System;

namespace WelnoRa.Helpers
{
    class StaticConfig
    {
        /// <summary>
        /// Days between touchscreen calibrations.
        /// </summary>
        public readonly int CALIBRATION_INTERVAL = 90;
        public readonly String STARTUP_PARAMETER_SETTINGS = "/settings";
        public readonly String STARTUP_PARAMETER_AFTERUPDATE = "/afterupdate";
        public readonly String DEFAULT_VIEWER_URL = "https://viewer.gallerio.example";
        public readonly String DEFAULT_DATE_FORMAT = "dd-MM-yyyy HH:mm";
    }
}
