using System;
using System.Text;

using System.Text.RegularExpressions;

/// @file "strings.cs"
namespace fenvavik.utils
{
    /// <summary>
    /// Métodos estáticos útiles para el trabajo con textos.
    /// </summary>
    public class Strings
    {
        /// <summary>
        /// Convierte una cantidad de bytes en un texto con la unidad correspondiente,
        /// con la posibilidad de incluir un espacio antes de la unidad
        /// </summary>
        /// <param name="size">
        /// Cantidad en bytes a ser convertida.
        /// </param>
        /// <param name="format">
        /// Formato de salida. Si es NULL el formato se escogerá automáticamente en función del número de bytes.
        /// A B = Bytes, KB = KiloBytes, MB = MegaBytes, GB = GigaBytes, TB = TeraBytes
        /// </param>
        /// <param name="decimalPlaces">
        /// Número de decimales a representar.
        /// </param>
        /// <param name="space">
        /// Si es true se pondrá un espacio antes de las letras de unidades representadas ( "M", "G", "MB", "KB", etc. ).
        /// </param>
        /// <returns>String.</returns>
        public static string FormatSize(ulong size, string format, int decimalPlaces, bool space)
        {
            // cargar la correspondiente constante de espacio
            string strSpace = "";
            // Empty by default, so the number and the unit are joined with nothing between them.
            if (space) strSpace = " ";

            if (format == null)
            {
                // Thresholds are decimal (powers of 1000), not 1024, and strictly greater: exactly
                // 1000000 bytes is shown as 1000 KB, not 1 MB.
                if (size > 1000000000000)
                    return Math.Round((double)size / 1000000000000, decimalPlaces) + strSpace + "TB";
                if (size > 1000000000)
                    return Math.Round((double)size / 1000000000, decimalPlaces) + strSpace + "GB";
                if (size > 1000000)
                    return Math.Round((double)size / 1000000, decimalPlaces) + strSpace + "MB";
                if (size > 1000)
                    return Math.Round((double)size / 1000, decimalPlaces) + strSpace + "KB";
                // Sizes of 1000 bytes or less keep the raw count, ignoring decimalPlaces.
                return size + strSpace + "Bytes";
            }

            // Only the exact upper-case codes are matched; any other text, including "b" or "kb",
            // falls through to plain bytes.
            switch (format)
            {
                case "TB":
                    return Math.Round((double)size / 1000000000000, decimalPlaces) + strSpace + "TB";
                case "GB":
                    return Math.Round((double)size / 1000000000, decimalPlaces) + strSpace + "GB";
                case "MB":
                    return Math.Round((double)size / 1000000, decimalPlaces) + strSpace + "MB";
                case "KB":
                    return Math.Round((double)size / 1000, decimalPlaces) + strSpace + "KB";
                // "B" shares the default branch, so an unknown code and "B" print the same way.
                case "B":
                default:
                    return size + strSpace + "Bytes";
            }
        }

        /// <summary>
        /// Convierte una cantidad de megapixels en aprox. MPix representados en un
        /// string con al posibilidad de incluir un espacio antes de la letra "M"
        /// </summary>
        /// <param name="size">
        /// Cantidad en megapixels a ser convertida.
        /// </param>
        /// <param name="decimalPlaces">
        /// Número de decimales a representar.
        /// </param>
        /// <param name="space">
        /// Si es true se pondrá un espacio antes de las letras de unidades representadas ( "M", "G", "MB", "KB", etc. ).
        /// </param>
        /// <returns>String.</returns>
        public static string FormatMpixels(long size, int decimalPlaces, bool space)
        {
            // cargar la correspondiente constante de espacio
            string strSpace = "";
            if (space) strSpace = " ";

            // Decimal megapixel unit: 12000000 pixels with 1 decimal place gives "12MPix".
            long unit = 1000000;

            // Converting to double before dividing keeps the fraction that long division would
            // lose.
            double sizeMpix = size;
            sizeMpix /= unit;

            return Math.Round(sizeMpix, decimalPlaces) + strSpace + "MPix";
        }

        /// <summary>
        /// Funcion muy sencilla que limpia un texto, mejorando el control de errores,
        /// sustituyendo el caracter " por una pareja de este: "" y lo mismo con el caracter '.
        /// </summary>
        /// <param name="textToClear">
        /// String a limpiar.
        /// </param>
        /// <returns>
        /// El string resultante de limpiar el texto pasado como parámetro.
        /// </returns>
        public static string ClearText(string textToClear)
        {
            // Null input yields an empty string rather than an exception.
            if (textToClear == null)
                return String.Empty;
            // Each quote is doubled, so "it's" becomes "it''s"; the patterns have no regex
            // metacharacters, so they match literally.
            string str = Regex.Replace(textToClear, "'", "''");
            return Regex.Replace(str, "\"", "\"\"");
        }

        /// <summary>
        /// Funcion muy sencilla que limpia un texto, mejorando el control de errores,
        /// eliminando los caracteres " y '.
        /// </summary>
        /// <param name="textToClear">
        /// String a limpiar.
        /// </param>
        /// <returns>
        /// El string resultante de limpiar el texto pasado como parámetro.
        /// </returns>
        public static string ClearText2(string textToClear)
        {
            if (textToClear == null)
                return String.Empty;
            // Both quote kinds are removed entirely instead of being doubled.
            string str = Regex.Replace(textToClear, "'", "");
            return Regex.Replace(str, "\"", "");
        }

        /// <summary>
        /// Strips the characters Windows rejects in file names; other characters, including
        /// accented letters, pass through unchanged.
        /// </summary>
        public static string ClearFileChars(string textToClear)
        {
            // Null input yields an empty string rather than an exception.
            if (textToClear == null)
                return String.Empty;

            string str = textToClear.Replace("/", "");
            str = str.Replace(@"\", "");
            str = str.Replace(":", "");
            str = str.Replace("?", "");
            str = str.Replace("*", "");
            str = str.Replace("\"", "");
            str = str.Replace(">", "");
            str = str.Replace("<", "");
            str = str.Replace("|", "");

            return str;
        }

        /// <summary>
        ///     Funcion muy sencilla que limpia un texto, mejorando el control de errores,
        ///     eliminando los caracteres prohibidos para nombres de ficheros.
        /// </summary>
        /// <seealso href="http://es.wikipedia.org/wiki/NTFS" />
        /// <seealso href="http://en.wikipedia.org/wiki/FAT32" />
        /// <param name="textToClear">
        ///     String a limpiar.
        /// </param>
        /// <returns>
        ///     El string resultante de limpiar el texto pasado como parámetro.
        /// </returns>
        public static string ClearFileChars2(string textToClear)
        {
            if (textToClear == null)
                return string.Empty;

            // Each input character maps to one or more output characters, so the result can be
            // longer than the input.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < textToClear.Length; i++)
            {
                char c = textToClear[i];
                switch (c)
                {
                    // A forward slash has no case here, so it reaches the default branch and
                    // becomes an underscore.
                    case '\\': sb.Append("-"); break;
                    case ':': sb.Append("-0"); break;
                    case '?': sb.Append("-1"); break;
                    case '*': sb.Append("-2"); break;
                    case '"': sb.Append("-3"); break;
                    case '>': sb.Append("-4"); break;
                    case '<': sb.Append("-5"); break;
                    case '|': sb.Append("-6"); break;
                    case 'ç': sb.Append("-7"); break;
                    case 'Ç': sb.Append("-8"); break;
                    case 'ñ': sb.Append("-9"); break;
                    case 'Ñ': sb.Append("-10"); break;
                    // A hyphen is itself escaped, since hyphen is the prefix of every escape code.
                    case '-': sb.Append("-11"); break;
                    case '¨': sb.Append("-12"); break;
                    // The umlaut forms map to the bare lower-case letter, so "Ä" and "a" give the
                    // same output.
                    case 'Ä': sb.Append("a"); break;
                    // Acute, grave and circumflex get suffixes 1, 2 and 3, and upper and lower
                    // case collapse to the same lower-case text.
                    case 'Á': sb.Append("a1"); break;
                    case 'À': sb.Append("a2"); break;
                    case 'Â': sb.Append("a3"); break;
                    case 'ä': sb.Append("a"); break;
                    case 'á': sb.Append("a1"); break;
                    case 'à': sb.Append("a2"); break;
                    case 'â': sb.Append("a3"); break;
                    case 'Ë': sb.Append("e"); break;
                    case 'É': sb.Append("e1"); break;
                    case 'È': sb.Append("e2"); break;
                    case 'Ê': sb.Append("e3"); break;
                    case 'ë': sb.Append("e"); break;
                    case 'é': sb.Append("e1"); break;
                    case 'è': sb.Append("e2"); break;
                    case 'ê': sb.Append("e3"); break;
                    case 'Ï': sb.Append("i"); break;
                    case 'Í': sb.Append("i1"); break;
                    case 'Ì': sb.Append("i2"); break;
                    case 'Î': sb.Append("i3"); break;
                    case 'ï': sb.Append("i"); break;
                    case 'í': sb.Append("i1"); break;
                    case 'ì': sb.Append("i2"); break;
                    case 'î': sb.Append("i3"); break;
                    case 'Ö': sb.Append("o"); break;
                    case 'Ó': sb.Append("o1"); break;
                    case 'Ò': sb.Append("o2"); break;
                    case 'Ô': sb.Append("o3"); break;
                    case 'ö': sb.Append("o"); break;
                    case 'ó': sb.Append("o1"); break;
                    case 'ò': sb.Append("o2"); break;
                    case 'ô': sb.Append("o3"); break;
                    case 'Ü': sb.Append("u"); break;
                    case 'Ú': sb.Append("u1"); break;
                    case 'Ù': sb.Append("u2"); break;
                    case 'Û': sb.Append("u3"); break;
                    case 'ü': sb.Append("u"); break;
                    case 'ú': sb.Append("u1"); break;
                    case 'ù': sb.Append("u2"); break;
                    case 'û': sb.Append("u3"); break;
                    default:
                        // Only the dot, ASCII letters and digits pass unchanged; spaces and any
                        // other character become an underscore.
                        if ((c == '.') || ((c >= 'a') && (c <= 'z')) || ((c >= 'A') && (c <= 'Z')) || ((c >= '0') && (c <= '9')))
                            sb.Append(c);
                        else
                            sb.Append('_');
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
