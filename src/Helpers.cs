/*
 * Holds colours as plain RGB integer triples. Helpers gives named ones; Red, for example, is 214,
 * 0, 87.
 */
namespace ZalnoMex
{
	public class Color {
		
		public int R;
		public int G;
		public int B;

		public Color(int R, int G, int B)
        {
			this.R = R;
			this.G = G;
			this.B = B;
        }
		
	}

    public class Helpers
    {
		public Helpers()
        {
        }

        public static Color Red(){
			return (new Color(214,0,87));
        }

		public static Color Beige()
		{
			return (new Color(255, 255, 255));
		}
	}
}
