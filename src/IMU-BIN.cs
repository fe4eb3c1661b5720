using System.Text.RegularExpressions;

namespace IMUBIN
{
    /// <summary>
    /// Matches "$" plus any two characters and "TRH", then three comma-separated decimal values,
    /// each followed by one single-character field. Each value needs digits on both sides of the
    /// point, so "5" or ".5" fails.
    /// </summary>
    public class TRH : Regex
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TRH"/> class.
        /// </summary>
        public TRH()
            : base(@"\$..TRH,\d+\.\d+,.,\d+\.\d+,.,\d+\.\d+,.", RegexOptions.Multiline | RegexOptions.CultureInvariant)
        {
        }
    }

    /// <summary>
    /// Pitch and roll take an optional sign; heading takes none. No anchors, so a match can start
    /// inside a longer token.
    /// </summary>
    public class MDL : Regex
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MDL"/> class.
        /// </summary>
        public MDL()
            : base(@"H\d+P(-|\+){0,1}\d+R(-|\+){0,1}\d+", RegexOptions.Multiline | RegexOptions.CultureInvariant)
        {
        }
    }

    /// <summary>
    /// Same as MDL but needs a trailing "E" or "S".
    /// </summary>
    public class DIGILOG : Regex
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DIGILOG"/> class.
        /// </summary>
        public DIGILOG()
            : base(@"H\d+P(-|\+){0,1}\d+R(-|\+){0,1}\d+(E|S)", RegexOptions.Multiline | RegexOptions.CultureInvariant)
        {
        }
    }
}
