namespace OLMConverterWizard
{
    /// <summary>
    /// The texts of the wizard: file names, captions and messages.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Base name of the files the wizard writes.
        /// </summary>
        public const string output = "OLMConverter_Output";

        /// <summary>
        /// Shown when message files were saved.
        /// </summary>
        public const string msg_file_saved = "The message files were saved.";

        /// <summary>
        /// Shown when EML files were saved.
        /// </summary>
        public const string eml_file_saved = "The EML files were saved.";

        /// <summary>
        /// The texts of the main window.
        /// </summary>
        public static class MainWindow
        {
            /// <summary>
            /// The help shown on the first screen (RTF).
            /// </summary>
            public const string HelpText = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20"
                + @"{\b OLM Converter Wizard}\par\par "
                + @"Converts Outlook for Mac archives (.olm) to a PST file, message files, MBOX files, "
                + @"vCard or CSV contacts, iCalendar events or an Office 365 mailbox.\par\par "
                + @"1. Press Next and choose a folder that holds .olm files, or the .olm files themselves.\par "
                + @"2. Press Next and check the folders to convert.\par "
                + @"3. Press Next, choose the output type and where it goes, and press Start.\par\par "
                + @"The trial version converts 25 items a folder and one archive at a time.\par }";

            /// <summary>
            /// The registration key name, encoded (see GetBytes).
            /// </summary>
            public const string Key = "$efg";

            /// <summary>
            /// Registry value: the path of an older installation.
            /// </summary>
            public const string ShellKey = "OldFilePath";

            /// <summary>
            /// Registry value: set once the program is registered.
            /// </summary>
            public const string IsOldVersion = "IsOldVersion";

            /// <summary>
            /// Registry value: the registered version.
            /// </summary>
            public const string FilePath = "Version";

            /// <summary>
            /// Registered version: Outlook 2007 archives.
            /// </summary>
            public const string OLMVersion2007 = "2007";

            /// <summary>
            /// Registered version: Outlook for Mac archives.
            /// </summary>
            public const string OLMVersion = "2011";

            /// <summary>
            /// Registered version: PST extension.
            /// </summary>
            public const string pstExtensionVersion = "2016";

            /// <summary>
            /// Caption of the message boxes.
            /// </summary>
            public const string WindowsTitle = "OLM Converter Wizard";

            /// <summary>
            /// Window title while the program is not registered.
            /// </summary>
            public const string PreInstallMsg = "OLM Converter Wizard - Trial Version";

            /// <summary>
            /// Window title once the program is registered.
            /// </summary>
            public const string OLMMsg = "OLM Converter Wizard";

            /// <summary>
            /// Title of the help screen.
            /// </summary>
            public const string ScreenOneTitle = "Welcome";

            /// <summary>
            /// Title of the source screen.
            /// </summary>
            public const string ScreenTwoTitle = "Select the source";

            /// <summary>
            /// Title of the folder screen.
            /// </summary>
            public const string ScreenThreeTitle = "Select the folders";

            /// <summary>
            /// Title of the output screen.
            /// </summary>
            public const string ScreenFourTitle = "Convert";

            /// <summary>
            /// Caption of the Next button.
            /// </summary>
            public const string BtnNext = "Next >";

            /// <summary>
            /// Caption of the Start button.
            /// </summary>
            public const string BtnAddPST = "Start";

            /// <summary>
            /// Caption of the Start button while a conversion runs.
            /// </summary>
            public const string BtnCancel = "Cancel";

            /// <summary>
            /// Caption of the Back button.
            /// </summary>
            public const string BtnBackText = "< Back";

            /// <summary>
            /// Shown when Next is pressed without a source.
            /// </summary>
            public const string MsgSelectSrcPath1 = "Please select a folder or .olm files to convert.";

            /// <summary>
            /// Shown when Next is pressed without a checked folder.
            /// </summary>
            public const string MsgSelectOne = "Please check at least one folder to convert.";

            /// <summary>
            /// Asked when Cancel is pressed during a conversion.
            /// </summary>
            public const string MsgCancelProcess = "Do you want to cancel the conversion?";

            /// <summary>
            /// Shown when no archive holds the checked folders.
            /// </summary>
            public const string MsgNoFileSelected = "No .olm archive holds the checked folders.";
        }
    }

    /// <summary>
    /// The texts of the archive scan.
    /// </summary>
    internal static class Texts
    {
        /// <summary>
        /// The web page of the credits.
        /// </summary>
        public const string Credit = "http://www.vendor.example/credits";

        /// <summary>
        /// Shown after the folder name while it is scanned.
        /// </summary>
        public const string ScanningFolders = " - scanning folders...";

        /// <summary>
        /// Shown when the trial meets a second archive.
        /// </summary>
        public const string LoadAttachment = "The trial version lists one .olm archive at a time. Please register to convert more.";

        /// <summary>
        /// Shown when more archives are found than can be listed.
        /// </summary>
        public const string MaxView = "Only the first 100 .olm archives are listed.";
    }
}
