using Android.Content;
using Android.Graphics;

namespace ZalnoMex.Droid
{
    /// <summary>
    /// Shared typefaces, made once: the system's bold sans-serif for labels and buttons.
    /// </summary>
    public class Fonts
    {
        static Fonts instance;
        Typeface bold;

        public static Fonts getInstance()
        {
            if (instance == null)
                instance = new Fonts();
            return instance;
        }

        public Typeface getBold(Context context)
        {
            if (bold == null)
                bold = Typeface.Create("sans-serif", TypefaceStyle.Bold);
            return bold;
        }
    }
}
