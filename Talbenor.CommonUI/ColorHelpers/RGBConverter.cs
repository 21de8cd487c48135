namespace Talbenor.CommonUI.ColorHelpers
{
    public class RGBConverter
    {
        /// <summary>
        /// Gives the colour as HTML hex text, for example "#FF8000".
        /// </summary>
        public static string ToHexColor(int Red, int Green, int Blue)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", Red, Green, Blue);
        }
    }
}
