/*
 * Holds app-wide typefaces and text sizes. The static constructor loads the three typefaces from
 * bundled font assets the first time the class is touched, which needs ARCApp's application
 * context to exist already. The font sizes stay 0 until ConvertPixelsToSP is called.
 */
using ARC.Core;
using Common.Core;
using Android.Graphics;

namespace com.siemens.hearing.arc.androidapp
{
    public class RCFontManager
    {
        static RCFontManager()
        {
            CreateFonts();
        }

        public static Typeface Headline { get; set; }
        public static Typeface Body { get; set; }
        public static Typeface BodyBold { get; set; }

        public static float FontSizeLabel { get; set; }
        public static float FontSizeButton { get; set; }
        public static float FontSizeButtonBold { get; set; }
        public static float FontSizeListItem { get; set; }
        public static float FontSizeTitle { get; set; }

        private static void CreateFonts()
        {
            var context = ARCApp.AppInstance.ApplicationContext;

            // Headline and BodyBold load the same bold asset, as two separate Typeface objects.
            Headline = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Bold.ttf");
            Body = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Regular.ttf");
            BodyBold = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Bold.ttf");
        }

        public static void ConvertPixelsToSP()
        {
            var context = ARCApp.AppInstance.ApplicationContext;

            // ScaledDensity combines the screen density with the user's font-scale setting, and
            // GetDimension returns pixels, so dividing by it gives sp values. For example, 24 px
            // at a scaled density of 2.0 gives 12 sp, ready for a text size set in sp.
            float fontScale = context.Resources.DisplayMetrics.ScaledDensity;
            FontSizeLabel = context.Resources.GetDimension(Resource.Dimension.fake_text_view_best_hearing_label_view_text_size) / fontScale;
            FontSizeButton = context.Resources.GetDimension(Resource.Dimension.text_view_best_hearing_button_text_size) / fontScale;
            FontSizeButtonBold = context.Resources.GetDimension(Resource.Dimension.text_view_button_bold_text_size) / fontScale;
            FontSizeListItem = context.Resources.GetDimension(Resource.Dimension.text_view_list_item_text_size) / fontScale;
            FontSizeTitle = context.Resources.GetDimension(Resource.Dimension.text_screen_title_screen_title_size) / fontScale;
        }
    }
}
