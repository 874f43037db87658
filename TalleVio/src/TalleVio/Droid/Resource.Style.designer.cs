#pragma warning disable 1591

namespace TalleVio.Droid {
    public partial class Resource {

        public partial class Style {
            public const int DialogTheme = 0x7f050001;
            public const int MainTheme = 0x7f050000;
            public const int MyAlertDialog = 0x7f050002;
            public const int MyAlertDialogErrore = 0x7f050003;
            public const int MyAlertDialogInfo = 0x7f050005;
            public const int MyAlertDialogSuccesso = 0x7f050004;
            public const int MyAlertDialogWarning = 0x7f050006;
            static Style() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            private Style() {
            }
        }
    }
}
#pragma warning restore 1591
