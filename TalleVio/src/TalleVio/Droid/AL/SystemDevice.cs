/*
 * Reads facts about the running app and device from the application context: whether the package
 * name marks a light build, and a coarse device class from the screen layout size. Both are worked
 * out again on each read and nothing is cached.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using System;

namespace TalleVio.Droid.AL
{
    class SystemDevice
    {
        public enum TIPO_DISPOSITIVO
        {
            TABLET_10,
            TABLET_7,
            SMARTPHONE
        }

        /// <summary>
        /// True when this app's own package name contains "Light", matched case-sensitively.
        /// </summary>
        public static bool IsVersionLight
        {
            get
            {
                var pInfo = Android.App.Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0);

                return pInfo.PackageName.Contains("Light");
            }
        }

        public static TIPO_DISPOSITIVO TipoDispositivo
        {
            get
            {
                Android.Content.Context context = Android.App.Application.Context.ApplicationContext;
                int sizeXlarge = Convert.ToInt32(Android.Content.Res.ScreenLayout.SizeXlarge);
                int sizeLarge = Convert.ToInt32(Android.Content.Res.ScreenLayout.SizeLarge);
                bool xlarge = context.Resources.Configuration.IsLayoutSizeAtLeast(sizeXlarge);
                bool large = context.Resources.Configuration.IsLayoutSizeAtLeast(sizeLarge);

                // Extra-large is tested first because an extra-large screen also counts as at
                // least large. Testing large first would return TABLET_7 for those screens too.
                if (xlarge)
                {
                    return TIPO_DISPOSITIVO.TABLET_10;
                }
                else if (large)
                {
                    return TIPO_DISPOSITIVO.TABLET_7;
                }
                else
                    return TIPO_DISPOSITIVO.SMARTPHONE;
            }
        }
    }
}
