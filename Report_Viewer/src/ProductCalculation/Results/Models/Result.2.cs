/*
 * A calculated result with a physical quantity, optional formula text and a search criterion made
 * of a key, an operator and a Min, Typ or Max mode. Warnings and errors are appended to one
 * message list, which InfoText shows joined by line breaks. They also raise ResultStatus: AddWarn
 * never lowers Error back to Warn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class Result : AbstractResult
    {
        private Result()
        {
        }

        public Result(string name)
            : base(name)
        {
            PhysicalQuantity = new PhysicalQuantity();
            Formula = string.Empty;
            SubstitutedFormula = string.Empty;
            SearchKey = string.Empty;
            SearchOperator = string.Empty;
            NumberFormat = "0.###";
            // Starts as Ok with the format 0.###, e.g. 1.23456 shows as 1.235 and 2.0 as 2.
            ResultStatus = ResultStatus.Ok;
        }

        public PhysicalQuantity PhysicalQuantity { get; set; }
        public string Formula { get; set; }
        public string SubstitutedFormula { get; set; }
        public bool HasFormula { get { return !string.IsNullOrEmpty(Formula); } }
        public bool HasSubstitutedFormula { get { return !string.IsNullOrEmpty(SubstitutedFormula); } }
        public string MinTypMax { get; set; }
        public string SearchKey { get; set; }
        public string SearchOperator { get; set; }

        /// <summary>
        /// All three parts must be non-empty. The empty defaults from the constructor, and the
        /// unset MinTypMax, keep this false until a Set...SearchParameter call supplies a non-empty
        /// key and operator.
        /// </summary>
        public override bool HasSearchParameter
        {
            get
            {
                return !string.IsNullOrEmpty(SearchKey)
                       && !string.IsNullOrEmpty(SearchOperator)
                       && !string.IsNullOrEmpty(MinTypMax);
            }
        }


        public List<string> infoText = new List<string>();

        public string InfoText
        {
            get
            {
                // Messages are joined in the order they were added; an empty list gives an empty
                // string.
                return String.Join(Environment.NewLine, infoText);
            }
        }

        public string NumberFormat { get; set; }

        public void SetMinSearchParameter(string key, string @operator)
        {
            SetSearchParameter(key, @operator ,"Min");
        }

        public void SetTypSearchParameter(string key, string @operator)
        {
            SetSearchParameter(key, @operator, "Typ");
        }

        public void SetMaxSearchParameter(string key, string @operator)
        {
            SetSearchParameter(key, @operator, "Max");
        }

        /// <summary>
        /// Overwrites any earlier criterion, so a result holds one mode at a time, e.g. calling
        /// SetMinSearchParameter and then SetMaxSearchParameter leaves Max.
        /// </summary>
        private void SetSearchParameter(string key, string @operator,string calcMode)
        {
            MinTypMax = calcMode;
            SearchKey = key;
            SearchOperator = @operator;
        }



        /// <summary>
        /// The message is kept in either case. Status moves from Ok to Warn, but an earlier error
        /// stays Error.
        /// </summary>
        public void AddWarn(string warnText)
        {
            infoText.Add(warnText);
            if (ResultStatus != ResultStatus.Error)
                ResultStatus = ResultStatus.Warn;
            
        }

        /// <summary>
        /// Sets Error whatever the current status, so a later AddWarn cannot lower it.
        /// </summary>
        public void AddError(string errorText)
        {
            infoText.Add(errorText);
            ResultStatus = ResultStatus.Error;

        }

        public override string ToString()
        {
            return "Result " + Name + " = " + PhysicalQuantity.ToString();
        }

    }
}
