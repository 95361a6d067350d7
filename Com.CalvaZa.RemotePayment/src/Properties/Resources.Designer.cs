namespace Com.CalvaZa.RemotePayment.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.CalvaZa.RemotePayment.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AboutMessage {
            get {
                return ResourceManager.GetString("AboutMessage", resourceCulture);
            }
        }
        
        internal static string AboutTitle {
            get {
                return ResourceManager.GetString("AboutTitle", resourceCulture);
            }
        }
        
        internal static string AlreadyPrintedMessage {
            get {
                return ResourceManager.GetString("AlreadyPrintedMessage", resourceCulture);
            }
        }
        
        internal static string AlreadyPrintedTitle {
            get {
                return ResourceManager.GetString("AlreadyPrintedTitle", resourceCulture);
            }
        }
        
        internal static string ConfirmMarkVerifiedMessage {
            get {
                return ResourceManager.GetString("ConfirmMarkVerifiedMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmMarkVerifiedTitle {
            get {
                return ResourceManager.GetString("ConfirmMarkVerifiedTitle", resourceCulture);
            }
        }
        
        internal static string ConfirmResetMessage {
            get {
                return ResourceManager.GetString("ConfirmResetMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmResetTitle {
            get {
                return ResourceManager.GetString("ConfirmResetTitle", resourceCulture);
            }
        }
        
        internal static string ConfirmVoidMessage {
            get {
                return ResourceManager.GetString("ConfirmVoidMessage", resourceCulture);
            }
        }
        
        internal static string ConfirmVoidTitle {
            get {
                return ResourceManager.GetString("ConfirmVoidTitle", resourceCulture);
            }
        }
        
        internal static string CorrectAmountMessage {
            get {
                return ResourceManager.GetString("CorrectAmountMessage", resourceCulture);
            }
        }
        
        internal static string CorrectAmountTitle {
            get {
                return ResourceManager.GetString("CorrectAmountTitle", resourceCulture);
            }
        }
        
        internal static string CorrectErrorsMessage {
            get {
                return ResourceManager.GetString("CorrectErrorsMessage", resourceCulture);
            }
        }
        
        internal static string CorrectErrorsTitle {
            get {
                return ResourceManager.GetString("CorrectErrorsTitle", resourceCulture);
            }
        }
        
        internal static string CountryRequiredMessage {
            get {
                return ResourceManager.GetString("CountryRequiredMessage", resourceCulture);
            }
        }
        
        internal static string CountryRequiredTitle {
            get {
                return ResourceManager.GetString("CountryRequiredTitle", resourceCulture);
            }
        }
        
        internal static string DataRetrievingErrorMessage {
            get {
                return ResourceManager.GetString("DataRetrievingErrorMessage", resourceCulture);
            }
        }
        
        internal static string DataRetrievingErrorTitle {
            get {
                return ResourceManager.GetString("DataRetrievingErrorTitle", resourceCulture);
            }
        }
        
        internal static string DataRetrievingMessage {
            get {
                return ResourceManager.GetString("DataRetrievingMessage", resourceCulture);
            }
        }
        
        internal static string DateToDateFromMessage {
            get {
                return ResourceManager.GetString("DateToDateFromMessage", resourceCulture);
            }
        }
        
        internal static string DateToDateFromTitle {
            get {
                return ResourceManager.GetString("DateToDateFromTitle", resourceCulture);
            }
        }
        
        internal static string DemoModeMessage {
            get {
                return ResourceManager.GetString("DemoModeMessage", resourceCulture);
            }
        }
        
        internal static string DemoModeText {
            get {
                return ResourceManager.GetString("DemoModeText", resourceCulture);
            }
        }
        
        internal static string DemoModeTitle {
            get {
                return ResourceManager.GetString("DemoModeTitle", resourceCulture);
            }
        }
        
        internal static string DescriptionNotEmptyMessage {
            get {
                return ResourceManager.GetString("DescriptionNotEmptyMessage", resourceCulture);
            }
        }
        
        internal static string EmailNotEmptyMessage {
            get {
                return ResourceManager.GetString("EmailNotEmptyMessage", resourceCulture);
            }
        }
        
        internal static string ExitMessage {
            get {
                return ResourceManager.GetString("ExitMessage", resourceCulture);
            }
        }
        
        internal static string ExitTitle {
            get {
                return ResourceManager.GetString("ExitTitle", resourceCulture);
            }
        }
        
        internal static string FatalErrorMessage1 {
            get {
                return ResourceManager.GetString("FatalErrorMessage1", resourceCulture);
            }
        }
        
        internal static string FatalErrorMessage2 {
            get {
                return ResourceManager.GetString("FatalErrorMessage2", resourceCulture);
            }
        }
        
        internal static string FatalErrorTitle {
            get {
                return ResourceManager.GetString("FatalErrorTitle", resourceCulture);
            }
        }
        
        internal static string GenericErrorTitle {
            get {
                return ResourceManager.GetString("GenericErrorTitle", resourceCulture);
            }
        }
        
        internal static string InsufficientRightsMessage {
            get {
                return ResourceManager.GetString("InsufficientRightsMessage", resourceCulture);
            }
        }
        
        internal static string InsufficientRightsTitle {
            get {
                return ResourceManager.GetString("InsufficientRightsTitle", resourceCulture);
            }
        }
        
        internal static string InvalidDateRangeMessage {
            get {
                return ResourceManager.GetString("InvalidDateRangeMessage", resourceCulture);
            }
        }
        
        internal static string InvalidDateRangeTitle {
            get {
                return ResourceManager.GetString("InvalidDateRangeTitle", resourceCulture);
            }
        }
        
        internal static string ItemAddErrorMessage {
            get {
                return ResourceManager.GetString("ItemAddErrorMessage", resourceCulture);
            }
        }
        
        internal static string ItemAddErrorTitle {
            get {
                return ResourceManager.GetString("ItemAddErrorTitle", resourceCulture);
            }
        }
        
        internal static string LiveModeText {
            get {
                return ResourceManager.GetString("LiveModeText", resourceCulture);
            }
        }
        
        internal static string LocalCurText {
            get {
                return ResourceManager.GetString("LocalCurText", resourceCulture);
            }
        }
        
        internal static string MaxAmountMessage {
            get {
                return ResourceManager.GetString("MaxAmountMessage", resourceCulture);
            }
        }
        
        internal static string MinAmountMessage {
            get {
                return ResourceManager.GetString("MinAmountMessage", resourceCulture);
            }
        }
        
        internal static string MulInstanceMessage {
            get {
                return ResourceManager.GetString("MulInstanceMessage", resourceCulture);
            }
        }
        
        internal static string MulInstanceTitle {
            get {
                return ResourceManager.GetString("MulInstanceTitle", resourceCulture);
            }
        }
        
        internal static string NoCommHistoryMessage {
            get {
                return ResourceManager.GetString("NoCommHistoryMessage", resourceCulture);
            }
        }
        
        internal static string NoCommHistoryTitle {
            get {
                return ResourceManager.GetString("NoCommHistoryTitle", resourceCulture);
            }
        }
        
        internal static string NoDataMessage {
            get {
                return ResourceManager.GetString("NoDataMessage", resourceCulture);
            }
        }
        
        internal static string NoDataTitle {
            get {
                return ResourceManager.GetString("NoDataTitle", resourceCulture);
            }
        }
        
        internal static string NoInternetMessage {
            get {
                return ResourceManager.GetString("NoInternetMessage", resourceCulture);
            }
        }
        
        internal static string NoInternetTitle {
            get {
                return ResourceManager.GetString("NoInternetTitle", resourceCulture);
            }
        }
        
        internal static string NothingToPrintMessage {
            get {
                return ResourceManager.GetString("NothingToPrintMessage", resourceCulture);
            }
        }
        
        internal static string NothingToPrintTitle {
            get {
                return ResourceManager.GetString("NothingToPrintTitle", resourceCulture);
            }
        }
        
        internal static string NumericAmountOnlyMessage {
            get {
                return ResourceManager.GetString("NumericAmountOnlyMessage", resourceCulture);
            }
        }
        
        internal static string PasswordNotEmptyMessage {
            get {
                return ResourceManager.GetString("PasswordNotEmptyMessage", resourceCulture);
            }
        }
        
        internal static string PendingDataDetectedMessage {
            get {
                return ResourceManager.GetString("PendingDataDetectedMessage", resourceCulture);
            }
        }
        
        internal static string PendingDataDetectedTitle {
            get {
                return ResourceManager.GetString("PendingDataDetectedTitle", resourceCulture);
            }
        }
        
        internal static string PendingDataErrorMessage {
            get {
                return ResourceManager.GetString("PendingDataErrorMessage", resourceCulture);
            }
        }
        
        internal static string PendingDataErrorTitle {
            get {
                return ResourceManager.GetString("PendingDataErrorTitle", resourceCulture);
            }
        }
        
        internal static string PendingDataWaitMessage {
            get {
                return ResourceManager.GetString("PendingDataWaitMessage", resourceCulture);
            }
        }
        
        internal static string PopulateWaitMessage {
            get {
                return ResourceManager.GetString("PopulateWaitMessage", resourceCulture);
            }
        }
        
        internal static string QuitLoginMessage {
            get {
                return ResourceManager.GetString("QuitLoginMessage", resourceCulture);
            }
        }
        
        internal static string QuitLoginTitle {
            get {
                return ResourceManager.GetString("QuitLoginTitle", resourceCulture);
            }
        }
        
        internal static string RestartRequiredMessage {
            get {
                return ResourceManager.GetString("RestartRequiredMessage", resourceCulture);
            }
        }
        
        internal static string RestartRequiredTitle {
            get {
                return ResourceManager.GetString("RestartRequiredTitle", resourceCulture);
            }
        }
        
        internal static string ServerConnectErrorMessage {
            get {
                return ResourceManager.GetString("ServerConnectErrorMessage", resourceCulture);
            }
        }
        
        internal static string SystemMaintenanceMessage {
            get {
                return ResourceManager.GetString("SystemMaintenanceMessage", resourceCulture);
            }
        }
        
        internal static string SystemMaintenanceTitle {
            get {
                return ResourceManager.GetString("SystemMaintenanceTitle", resourceCulture);
            }
        }
        
        internal static string TransferChecksErrorMessage {
            get {
                return ResourceManager.GetString("TransferChecksErrorMessage", resourceCulture);
            }
        }
        
        internal static string TransferChecksErrorTitle {
            get {
                return ResourceManager.GetString("TransferChecksErrorTitle", resourceCulture);
            }
        }
        
        internal static string TransferChecksMessage {
            get {
                return ResourceManager.GetString("TransferChecksMessage", resourceCulture);
            }
        }
        
        internal static string TransferChecksTitle {
            get {
                return ResourceManager.GetString("TransferChecksTitle", resourceCulture);
            }
        }
        
        internal static string TransferWaitMessage {
            get {
                return ResourceManager.GetString("TransferWaitMessage", resourceCulture);
            }
        }
        
        internal static string USCurText {
            get {
                return ResourceManager.GetString("USCurText", resourceCulture);
            }
        }
        
        internal static string VerifyChecksMessage {
            get {
                return ResourceManager.GetString("VerifyChecksMessage", resourceCulture);
            }
        }
        
        internal static string VerifyChecksTitle {
            get {
                return ResourceManager.GetString("VerifyChecksTitle", resourceCulture);
            }
        }
        
        internal static string WrongCredentialsMessage {
            get {
                return ResourceManager.GetString("WrongCredentialsMessage", resourceCulture);
            }
        }
        
        internal static string WrongCredentialsTitle {
            get {
                return ResourceManager.GetString("WrongCredentialsTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ImageDemo {
            get {
                object obj = ResourceManager.GetObject("ImageDemo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
