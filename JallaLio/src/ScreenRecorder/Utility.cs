/*
 * Measures monitors and the WPF scale factor so the UI layout can be chosen per screen, and sets
 * button images from themed pack resources. Most of the measuring methods find the monitor under a
 * window through Windows Forms Screen. They then read the device transform of a WPF presentation
 * source and divide pixel bounds by it to get device-independent units. GetAllScreenWindowRect
 * fills the shared screendpi, PrimaryRect and screenRectInWindow fields, which GetmenuScreenBorder
 * reads later, so it must run first. IsFileLocked is a separate check that tries to open a file
 * for exclusive writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;
using System.Windows.Media.Animation;

namespace ScreenRecorder
{
    internal class Utility
    {
        public const ushort MOD_RESL_HD_ICO_SIZE = 32;
        public const ushort MOD_RESL_FHD_ICO_SIZE = 48;
        public const ushort MOD_RESL_UHD_ICO_SIZE = 96;
        public const double MOD_RESL_DEF_FHD_CAPTION_SIZE_H = 48.0;
        public const double DEF_FHD_WIN_BORDER_CORNER = 7.0;
        public const double DEF_FHD_SUBMENUBAR_MARGIN_B = 5.0;
        public const double DEF_FHD_MENUBAR_BORDER_CORNER = 8.0;
        /// <summary>
        /// Scales the 720 and 1080 row counts into the boundaries 972 and 1458 device-independent
        /// pixels, which GetAppResolutionForUILayout uses to choose HD, FHD or UHD layout.
        /// </summary>
        public const double UI_RESL_MODE_TOLERATE_RATIO = 1.35;
        private const double FHD_TOLERATE_MIN = 720 * UI_RESL_MODE_TOLERATE_RATIO;
        private const double FHD_TOLERATE_MAX = 1080 * UI_RESL_MODE_TOLERATE_RATIO;

        public enum Theme { CORPORATE, EDUCATION };
        /// <summary>
        /// Selects the resource folder that SetBtnImage loads from: Corporate uses the resources
        /// root and Education uses its Education subfolder.
        /// </summary>
        public static Theme m_nCurrentTheme = Theme.CORPORATE;
        /// <summary>
        /// Built once, when the class is first used, under the machine-wide common application data
        /// directory.
        /// </summary>
        public static string m_sVBoardFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"SyvoMex\vBoard");

        public enum DpiType
        {
            Effective = 0,
            Angular = 1,
            Raw = 2,
        }
        public static Rect[] screenRectInWindow; //for all screen's workarea in window, not DIU, so to divide dpi to get DUI rect
        /// <summary>
        /// Scale factor of the main window, written by GetAllScreenWindowRect. It stays 0 until
        /// that runs, and GetmenuScreenBorder both multiplies and divides by it.
        /// </summary>
        public static double screendpi = 0;

        public static bool isPrimaryRight = false;
        public static double NGonrightbottomoffset = 0;
        /// <summary>
        /// Primary monitor bounds in device-independent units, filled only when
        /// GetAllScreenWindowRect meets the screen flagged as primary.
        /// </summary>
        public static Rect PrimaryRect;

        /// <summary>
        /// Needs Application.Current.MainWindow. As a side effect it sets screendpi and PrimaryRect
        /// and rebuilds screenRectInWindow.
        /// </summary>
        public static Rect GetAllScreenWindowRect()
        {
            System.Collections.Generic.List<System.Windows.Forms.Screen> screens = System.Windows.Forms.Screen.AllScreens.ToList<System.Windows.Forms.Screen>();
            double left = 10;
            double top = 10;
            for (int i = 0; i < screens.Count; i++)
            {
                System.Windows.Forms.Screen screen = screens[i];
                // The main window's factor is read on each pass and applied to every monitor, so
                // all rects are divided by that one value.
                double dpi = screendpi = GetDpiSetting(System.Windows.Application.Current.MainWindow);
                if (screen.Bounds.Left < left) left = screen.Bounds.Left / dpi; //Virtual Position in WPF DUI is via dirvided by DPI(system scaling factor)
                if (screen.Bounds.Top < top) top = screen.Bounds.Top / dpi;
                // Example: a primary 2560x1440 monitor at factor 1.25 gives a PrimaryRect of
                // 2048x1152, with its origin divided the same way.
                if (screen.Primary == true)
                {
                    PrimaryRect.Width = screen.Bounds.Width / dpi;
                    PrimaryRect.Height = screen.Bounds.Height / dpi;
                    PrimaryRect.X = screen.Bounds.Left / dpi;
                    PrimaryRect.Y = screen.Bounds.Top / dpi;
                }
            }
            // Rebuilt on every call, so monitors added or removed since the last call are
            // reflected.
            screenRectInWindow = new System.Windows.Rect[screens.Count];
            for (int i = 0; i < screens.Count; i++)
            {
                screenRectInWindow[i] = new System.Windows.Rect(screens[i].Bounds.Left, screens[i].Bounds.Top, screens[i].Bounds.Width, screens[i].Bounds.Height);//for all screen's workarea in window, not DIU, so do nothing to divide dpi directly
            }
            // The returned rectangle spans all monitors and comes from WPF system parameters,
            // which report device-independent units, unlike screenRectInWindow.
            return new Rect(System.Windows.SystemParameters.VirtualScreenLeft, System.Windows.SystemParameters.VirtualScreenTop, System.Windows.SystemParameters.VirtualScreenWidth, System.Windows.SystemParameters.VirtualScreenHeight);
        }
        public static Rect GetmenuScreenBorder(Point pt)
        {
            // The point is in device-independent units, so it is scaled up by screendpi to compare
            // with the pixel rects, and the matching rect is scaled back down. Example: point
            // (100,50) at factor 1.5 tests pixel (150,75). Returns Rect.Empty when
            // GetAllScreenWindowRect has not run or when no screen contains the point.
            if (screenRectInWindow != null) foreach (System.Windows.Rect r in screenRectInWindow) if (r.Contains(pt.X * screendpi, pt.Y * screendpi)) return new System.Windows.Rect(r.Left / screendpi, r.Top / screendpi, r.Width / screendpi, r.Height / screendpi);
            return System.Windows.Rect.Empty;
        }
        public static Rect GetScreenRectByWindow(Window p_win)
        {
            // The monitor is found from p_win's handle, while the divisor is the main window's
            // scale factor.
            System.Windows.Forms.Screen monitor = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(p_win).Handle);
            double dpi = GetDpiSetting(System.Windows.Application.Current.MainWindow);
            return new Rect(monitor.Bounds.Left / dpi, monitor.Bounds.Top / dpi, monitor.Bounds.Width / dpi, monitor.Bounds.Height / dpi);
        }
        //Resolution FHD: 1920x1080
        public static double GetWindowScaleValue(Window mainwin = null)
        {
            // Uses the given window when one is passed, otherwise the application's main window.
            Window mainWin = System.Windows.Application.Current.MainWindow;
            if (mainwin != null)
                mainWin = mainwin;
            var monitor = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(mainWin).Handle);

            PresentationSource presSource = PresentationSource.FromVisual(mainWin);
            Matrix dpi;
            // When the window has no presentation source yet, for example before it is shown, a
            // temporary HwndSource supplies the system transform and is disposed straight after.
            if (presSource != null)
                dpi = presSource.CompositionTarget.TransformToDevice;
            else
            {
                using (HwndSource hwndSrc = new HwndSource(new HwndSourceParameters()))
                    dpi = hwndSrc.CompositionTarget.TransformToDevice;
            }

            // Ratio of the monitor's device-independent size to 1920x1080, taking the smaller axis
            // so the layout fits both ways. Example: 3840x2160 at factor 1.5 is 2560x1440, which
            // gives 1.333 on both axes. A 2560x1080 monitor at 1.0 gives 1.333 and 1.0, so the
            // result is 1.0.
            double X_axis_scale = (monitor.Bounds.Width / dpi.M11) / (1920.0);
            double Y_axis_scale = (monitor.Bounds.Height / dpi.M22) / (1080.0);
            double window_scale = Math.Min(X_axis_scale, Y_axis_scale);

            return window_scale;
        }

        public static void SetBtnImage(MODE_RESOLUTION tUIMode, UIElement p_btn, string p_strImgName, string p_strImgUri)
        {
            // Returns without any change for a null element or an empty name or URI.
            if (p_btn == null || "" == p_strImgName || "" == p_strImgUri) return;

            try
            {
                String strResFolder = "pack://application:,,,/resources/"; //CORPORATE Zoom level in resources
                if (m_nCurrentTheme == Theme.EDUCATION) strResFolder = "pack://application:,,,/resources/Education/";

                Image imgBtn = null;
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // PreservePixelFormat keeps the image's own pixel format, so WPF does not convert
                // it on load.
                bitmap.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                bitmap.UriSource = new Uri(strResFolder + p_strImgUri);
                bitmap.EndInit();

                // RadioButton derives from ToggleButton, so it has to be tested before the
                // ToggleButton branch. FindName only finds the named part once the control's
                // template has been applied. Otherwise it returns null, and the image is left
                // unchanged.
                if (p_btn is Button)
                {
                    Button btn = p_btn as Button;
                    imgBtn = btn.Template.FindName(p_strImgName, btn) as Image;
                }
                else if (p_btn is RadioButton)
                {
                    RadioButton btn = p_btn as RadioButton;
                    imgBtn = btn.Template.FindName(p_strImgName, btn) as Image;
                }
                else if (p_btn is ToggleButton)
                {
                    ToggleButton btn = p_btn as ToggleButton;
                    imgBtn = btn.Template.FindName(p_strImgName, btn) as Image;
                }
                else if (p_btn is ComboBox)
                {
                    var cbb = p_btn as ComboBox;
                    // For a ComboBox, the name refers to a Grid in its template, and the image is
                    // the part called img inside the first ToggleButton child of that Grid. A
                    // missing Grid throws, and the catch below handles it.
                    var grdPanel = cbb.Template.FindName(p_strImgName, cbb) as System.Windows.Controls.Grid;
                    var toggleButtons = grdPanel.Children.OfType<System.Windows.Controls.Primitives.ToggleButton>().ToList<System.Windows.Controls.Primitives.ToggleButton>();
                    if (toggleButtons != null && toggleButtons.Count > 0)
                    {
                        imgBtn = toggleButtons[0].Template.FindName("img", toggleButtons[0]) as System.Windows.Controls.Image;
                    }
                }
                else return;

                if (imgBtn != null) imgBtn.Source = bitmap;
            }
            catch (Exception ex)
            {
                // Failures such as a missing resource are only written to the console and are not
                // rethrown.
                Console.WriteLine("Exception = {0}", ex.Message);
            }

        }

        /// <summary>
        /// Returns the vertical device scale factor, for example 1.0 at 96 DPI or 1.25 at 120 DPI.
        /// When the visual is not on screen yet, it uses the same temporary HwndSource fallback as
        /// GetWindowScaleValue.
        /// </summary>
        public static double GetDpiSetting(Visual visual)
        {
            Matrix dpi;
            PresentationSource presSource = PresentationSource.FromVisual(visual);
            if (presSource != null)
                dpi = presSource.CompositionTarget.TransformToDevice;
            else
            {
                using (HwndSource hwndSrc = new HwndSource(new HwndSourceParameters()))
                    dpi = hwndSrc.CompositionTarget.TransformToDevice;
            }
            return dpi.M22;
        }
        public static MODE_RESOLUTION GetAppResolutionForUILayout()
        {
            Window mainWin = System.Windows.Application.Current.MainWindow;
            var monitor = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(mainWin).Handle);
            // Example: a monitor 2160 pixels high at factor 1.5 is 1440 units high, which lies
            // between 972 and 1458, so FHD. The same monitor at 1.0 is 2160 units, so UHD. A
            // 1080-pixel monitor at 1.25 is 864 units, so HD.
            double monitor_h = monitor.Bounds.Height / GetDpiSetting(mainWin);
            if (FHD_TOLERATE_MIN > monitor_h) return MODE_RESOLUTION.RESOLUTION_HD_MODE;
            else if (FHD_TOLERATE_MIN <= monitor_h && FHD_TOLERATE_MAX > monitor_h) return MODE_RESOLUTION.RESOLUTION_FHD_MODE;
            else if (FHD_TOLERATE_MAX <= monitor_h) return MODE_RESOLUTION.RESOLUTION_UHD_MODE;
            else return MODE_RESOLUTION.RESOLUTION_INVALID;
        }

        public static Size GetScreenResolutionForUILayout(Window mainWin)
        {
            // Without a WPF application or a window there is nothing to measure, so the 1920x1080
            // baseline is returned.
            if (System.Windows.Application.Current == null) return new Size(1920, 1080); //Support AutoDemo with Suite
            if (mainWin == null) return new Size(1920, 1080);
            var monitor = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(mainWin).Handle);

            PresentationSource presSource = PresentationSource.FromVisual(mainWin);
            Matrix dpi;
            if (presSource != null)
                dpi = presSource.CompositionTarget.TransformToDevice;
            else
            {
                using (HwndSource hwndSrc = new HwndSource(new HwndSourceParameters()))
                    dpi = hwndSrc.CompositionTarget.TransformToDevice;
            }

            // These are the monitor's width and height in device-independent units. Example:
            // 3840x2160 at factor 2.0 gives 1920x1080.
            double window_scale_X = (monitor.Bounds.Width / dpi.M11);
            double window_scale_Y = (monitor.Bounds.Height / dpi.M22);

            return new Size()
            {
                Width = window_scale_X,
                Height = window_scale_Y
            };
        }

        public static bool IsFileLocked(string p_sFilePath)
        {
            // A file that does not exist counts as not locked.
            if (!File.Exists(p_sFilePath)) return false;
            FileInfo file = new FileInfo(p_sFilePath);
            FileStream stream = null;
            try
            {
                // Asking for write access with no sharing fails while another handle has the file
                // open, and that failure arrives as an IOException. The stream is closed in
                // finally, so the test itself leaves the file free.
                stream = file.Open(FileMode.Open, FileAccess.Write, FileShare.None);
                return false;// File test pass
            }
            catch (IOException)
            {
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }



    }
}
