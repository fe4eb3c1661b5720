using System.Text.RegularExpressions;

namespace IMUBIN
{
    /// <summary>
    /// $PSMCM Record:
    /// 1:Roll, 2:Pitch, 3:Yaw, 4:X-axis acceleration, 5:Y-axis acceleration, 6:Z-axis acceleration, 7:X-axis angular rate, 8:Y-axis angular rate, 9:Z-axis angular rate, 10:Atmospheric temperature, 11:3 axis gyro temp avg, 12:Compass temperature
    /// </summary>
    public class PSMCM : Regex
    {
        public PSMCM()
        {
            // The sign is optional, but digits are required on both sides of the point, so values
            // like "5" or ".5" fail. The two characters after '*' are matched but never checked.
            base.pattern = @"\$PSMCC,((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+),((-|\+){0,1}\d+\.\d+)\*..";
            base.roptions = RegexOptions.CultureInvariant | RegexOptions.Multiline;
            base.factory = new IMUBIN.PSMCMFactory18();
            // 25 slots are group 0 plus two groups for each of the twelve values (the number and
            // its sign). The values are in groups 1, 3, …, 23.
            base.capsize = 25;
            InitializeReferences();
        }
    }

    internal class PSMCMFactory18 : RegexRunnerFactory
    {
        protected override RegexRunner CreateInstance()
        {
            return new PSMCMRunner18();
        }
    }
}
