namespace ZalnoMex.Droid
{
    public class AndroidHelpers
    {
        /// <summary>
        /// The Android colour with the same red, green and blue.
        /// </summary>
        public static Android.Graphics.Color AndroidColor(Color color)
        {
            return new Android.Graphics.Color(color.R, color.G, color.B);
        }
    }
}
