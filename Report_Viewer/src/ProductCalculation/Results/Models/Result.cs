/*
 * A numeric result holding an expected and a detected value that share one unit, plus an optional
 * pre-initialized value whose state (NotApplicable, Invalid or Valid) decides what ToString prints
 * and how Clone rebuilds it. Values start as NaN and the state as NotApplicable. The named
 * SetEasyApePreInitializedValue methods keep value and state in step, storing a NaN value for
 * Invalid and null for NotApplicable. HasSearchParameter is true here, unlike the text, TTM and
 * block diagram results.
 */
using Report_Viewer.Views.ResultView;
using Report_Viewer.Views.ResultView.Model;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System.Xml.Serialization;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    [XmlInclude(typeof(Search))]
    public class Result : AbstractResult
    {
        private Result()
        {
        }

        public Result(string name) : base(name)
        {
            // NaN marks a value that no setter has assigned yet.
            ExpectedValue = double.NaN;
            DetectedValue = double.NaN;
            // New results start as NotApplicable with a null EasyApePreInitializedValue until a
            // value is set.
            EasyApePreInitializedValueState = EasyApePreInitializedValueState.NotApplicable;
        }

        /// <summary>
        /// could be: low/high??min/max, peaklow/peakhigh, minpositive/maxpositive, peakminpositive/peakmaxpositive,
        /// peakminpositivemin/peakmaxpositivemin
        /// </summary>
        public EasyApePreInitializedValue EasyApePreInitializedValue { get; set; }

        public double ExpectedValue { get; set; }
        public double DetectedValue { get; set; }
        public string RawUnit { get; set; }

        public EasyApePreInitializedValueState EasyApePreInitializedValueState { get; set; }

        /// <summary>
        /// True for any state other than NotApplicable, so an Invalid value still counts as
        /// pre-initialized.
        /// </summary>
        public bool IsEasyApePreInitialized
        {
            get { return EasyApePreInitializedValueState != EasyApePreInitializedValueState.NotApplicable; }
        }

        /// <summary>
        /// RawUnit is shared with the detected value, so whichever of SetExpected or SetDetected
        /// runs last decides the unit printed for both.
        /// </summary>
        public void SetExpected(double value, string unit)
        {
            ExpectedValue = value;
            RawUnit = unit;
        }

        /// <summary>
        /// The quantity's Value is taken as is; a given unit only replaces the label and is not
        /// converted. With a null or empty unit the quantity's BaseUnit is used.
        /// </summary>
        public void SetExpected(PhysicalQuantity value, string unit = null)
        {
            ExpectedValue = value.Value;
            RawUnit = SelectValueOrDefault(unit, value.BaseUnit); ;

        }

        public void SetDetected(double value, string unit)
        {
            DetectedValue = value;
            RawUnit = unit;
        }

        public void SetDetected(PhysicalQuantity value, string unit = null)
        {
            DetectedValue = value.Value;
            RawUnit = SelectValueOrDefault(unit, value.BaseUnit);
        }

        /// <summary>
        /// Example: ("mV", "V") gives "mV"; ("", "V") or (null, "V") gives "V".
        /// </summary>
        private static string SelectValueOrDefault(string unit, string baseUnit)
        {
            return string.IsNullOrEmpty(unit) ? baseUnit : unit;
        }

        /// <summary>
        /// Stores value and state exactly as given, without the pairing the other overloads
        /// enforce.
        /// </summary>
        public void SetEasyApePreInitializedValue(EasyApePreInitializedValue easyApePreInitializedValue, EasyApePreInitializedValueState easyApePreInitializedValueState)
        {
            EasyApePreInitializedValue = easyApePreInitializedValue;
            EasyApePreInitializedValueState = easyApePreInitializedValueState;
        }

        /// <summary>
        /// Always marks the value Valid.
        /// </summary>
        public void SetEasyApePreInitializedValue(double preInitializedValue, string preInitializedValueName)
        {
            var easyApePreInitializedValue = new EasyApePreInitializedValue(preInitializedValueName, preInitializedValue);

            EasyApePreInitializedValue = easyApePreInitializedValue;
            EasyApePreInitializedValueState = EasyApePreInitializedValueState.Valid;
        }

        /// <summary>
        /// Keeps the name for ToString but stores NaN as the value.
        /// </summary>
        public void SetEasyApePreInitializedValueInvalid(string preInitializedValueName)
        {
            var preInitializedValue = new EasyApePreInitializedValue(preInitializedValueName, double.NaN);

            EasyApePreInitializedValue = preInitializedValue;
            EasyApePreInitializedValueState = EasyApePreInitializedValueState.Invalid;
        }

        /// <summary>
        /// Resets to the same state a new Result starts in.
        /// </summary>
        public void SetEasyApePreInitializedValueNotApplicable()
        {
            EasyApePreInitializedValue = null;
            EasyApePreInitializedValueState = EasyApePreInitializedValueState.NotApplicable;
        }

        /// <summary>
        /// There are three formats by state. The Valid format reuses RawUnit (argument 2) as the
        /// unit of the pre-initialized value and needs EasyApePreInitializedValue to be non-null.
        /// </summary>
        public override string ToString()
        {
            if (EasyApePreInitializedValueState == EasyApePreInitializedValueState.NotApplicable)
            {
                return string.Format("{0}: expected value: {1} {2}/ detected value: {3} {4} / Status: {5}", Name, ExpectedValue, RawUnit, DetectedValue, RawUnit, ResultStatus);
            }

            if (EasyApePreInitializedValueState == EasyApePreInitializedValueState.Invalid)
            {
                return string.Format("{0}: expected value: {1} {2}/ detected value: {3} {4} / {5} invalid / Status: {6}", Name, ExpectedValue, RawUnit, DetectedValue, RawUnit, EasyApePreInitializedValue?.Name, ResultStatus);
            }

            return string.Format("{0}: expected value: {1} {2}/ detected value: {3} {4} / {5}: {6} {2} / Status: {7}", Name, ExpectedValue, RawUnit, DetectedValue, RawUnit, EasyApePreInitializedValue.Name, EasyApePreInitializedValue.Value, ResultStatus);
        }

        public override bool HasSearchParameter 
        {
            get { return true; }
        }

        /// <summary>
        /// Copies name, values, unit and status into a new Result; it always builds a plain Result,
        /// even when called on a Search.
        /// </summary>
        public Result Clone()
        {
            if (EasyApePreInitializedValueState == EasyApePreInitializedValueState.NotApplicable)
            {
                var result = new Result(Name)
                {
                    DetectedValue = DetectedValue,
                    ExpectedValue = ExpectedValue,
                    RawUnit = RawUnit,
                    ResultStatus = ResultStatus
                };
                result.SetEasyApePreInitializedValueNotApplicable();

                return result;
            }

            if (EasyApePreInitializedValueState == EasyApePreInitializedValueState.Invalid)
            {
                var result = new Result(Name)
                {
                    DetectedValue = DetectedValue,
                    ExpectedValue = ExpectedValue,
                    RawUnit = RawUnit,
                    ResultStatus = ResultStatus,
                };
                // Goes through the setter so the clone gets a fresh NaN entry with the same name.
                result.SetEasyApePreInitializedValueInvalid(EasyApePreInitializedValue.Name);

                return result;
            }

            // Any other state copies name and value into a new EasyApePreInitializedValue, so the
            // clone does not share that object with this result.
            return new Result(Name)
            {
                DetectedValue = DetectedValue,
                ExpectedValue = ExpectedValue,
                RawUnit = RawUnit,
                ResultStatus = ResultStatus,
                EasyApePreInitializedValue = new EasyApePreInitializedValue(EasyApePreInitializedValue.Name, EasyApePreInitializedValue.Value),
                EasyApePreInitializedValueState = EasyApePreInitializedValueState,
            };
        }
    }
}
