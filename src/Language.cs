/*
 * Interface texts held as public static fields and read when a form or Information uses them.
 * Since they are fields and not constants, assigning one changes what every later reader gets.
 */
namespace RC
{
    /// <summary>
    /// 界面文字
    /// </summary>
    public static class Language
    {
        public static string LNG_AlarmInterval = "Adjacent alarm limits must be at least 1 degree apart.";
        public static string LNG_AlarmLowerLimit = "Please enter the lower alarm limit.";
        public static string LNG_AlarmMessage = "The alarm limits have not changed.";
        public static string LNG_AlarmUpperLimit = "Please enter the upper alarm limit.";
        public static string LNG_ClockSuccess = "The logger clock was set.";
        public static string LNG_ConncetionFaild = "Connection failed.";
        /// <summary>
        /// Ends in a space because btn_Upload_Click appends the reading count, e.g. "Readings
        /// stored: 120".
        /// </summary>
        public static string LNG_DataSum = "Readings stored: ";
        /// <summary>
        /// Its trailing space separates the byte value appended in the connect status.
        /// </summary>
        public static string LNG_Device = "Device ";
        public static string LNG_EmailFailed = "The feedback could not be sent.";
        public static string LNG_EmailSuccess = "The feedback was sent. Thank you.";
        /// <summary>
        /// The feedback form asks this when closing; a Cancel answer leaves the form open, as a
        /// test checks.
        /// </summary>
        public static string LNG_ExitSaveWarm = "Exit the program?";
        public static string LNG_IDSetFailed = "The logger ID could not be set.";
        public static string LNG_IDSetSuccess = "The logger ID was set.";
        public static string LNG_InformationSuccess = "The user information was registered.";
        /// <summary>
        /// Appended to the chosen drive to form Communal.savePath, as FormsTests checks.
        /// </summary>
        public static string LNG_LOG = "LOG";
        public static string LNG_LimitError = "upper limit must be above the lower limit.";
        /// <summary>
        /// Starts and ends with a space, so it can be joined between two texts.
        /// </summary>
        public static string LNG_LimitMax = " must not be above ";
        public static string LNG_LimitMin = " must not be below ";
        public static string LNG_Linke = "Website:";
        public static string LNG_Modify = "Alarm limits modified";
        /// <summary>
        /// Information stores this or LNG_SingleAlarm as AlarmModeTText, and ComputePar compares
        /// with ==. Changing either text after a record is built therefore makes ComputePar count
        /// nothing for that record.
        /// </summary>
        public static string LNG_MultipleAlarm = "Multiple alarm";
        public static string LNG_Prompts = "Prompt";
        public static string LNG_SelectDevice = "Select the drive to save to";
        public static string LNG_SetUserFailed = "The user information could not be registered.";
        public static string LNG_SingleAlarm = "Single alarm";
        public static string LNG_StopFailed = "The logger could not be stopped.";
        public static string LNG_StopSuccess = "The logger stopped recording.";
        public static string LNG_SuggestionArea = "Your country";
        public static string LNG_SuggestionEmail = "Email";
        public static string LNG_SuggestionFunctions = "Questions and suggestions";
        public static string LNG_SuggestionImprove = "Product";
        public static string LNG_SuggestionModel1 = "Which products do you use most?";
        public static string LNG_SuggestionModel2 = "Which logger brand do you like best?";
        public static string LNG_SuggestionTitel = "Thank you for using the temperature data logger. Please tell us how we can do better.";
        public static string LNG_Temperature = "Temperature";
        public static string LNG_URL = "URL:";
        public static string LNG_UploadFaild = "Upload failed.";
        /// <summary>
        /// The About form shows this and the version text in its labels, as a test checks.
        /// </summary>
        public static string LNG_VersionDescription = "Product: RC";
        public static string LNG_VersionNumber = "Version: 1.0";
    }
}
