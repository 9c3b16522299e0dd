/*
 * A curve point of amperes over milliseconds.
 */
namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class ScenarioItCurveItemDTO
    {
        public double Ampere { get; set; }

        public double MilliSeconds { get; set; }

        /// <summary>
        /// There is no separator between the parts, so 5 ms and 2 A give "Ms:5A:2", with numbers in
        /// the current culture.
        /// </summary>
        public override string ToString()
        {
            return "Ms:" + this.MilliSeconds + "A:" + this.Ampere;
        }
    }
}
