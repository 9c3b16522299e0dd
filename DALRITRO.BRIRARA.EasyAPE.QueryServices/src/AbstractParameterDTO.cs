using System;
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Exceptions;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    /// <summary>
    ///     DTO (Data Transfer Object) for an AbstractParameter.<br />
    ///     Provides getter-methods for all properties of an AbstractParameter (this might be any concrete type, e.g. a
    ///     ProductParameter or a CalculationResult.<br />
    ///     Also it encapsulates all necessary values into a so-called PhysicalQuantity.
    /// </summary>
    [Serializable]
    public abstract class AbstractParameterDTO
    {
        /// <summary>
        /// Min, typ and max are kept in three parallel dictionaries keyed by parameter name;
        /// AddParametricParameter always writes all three together so they hold the same keys.
        /// </summary>
        private readonly Dictionary<string, ParametricParameterDTO> maxParametric = new Dictionary<string, ParametricParameterDTO>();
        private readonly Dictionary<string, ParametricParameterDTO> minParametric = new Dictionary<string, ParametricParameterDTO>();
        private readonly Dictionary<string, string> textual = new Dictionary<string, string>();
        private readonly Dictionary<string, ParametricParameterDTO> typParametric = new Dictionary<string, ParametricParameterDTO>();

        /// <summary>
        /// Each concrete DTO decides which exception a failed lookup raises; the textual getter
        /// reuses it as well.
        /// </summary>
        protected abstract CalculationException ExceptionForMissingParametricParameter(string parameterName);

        #region Adders

        /// <summary>
        /// Adding the same name again replaces all three earlier entries instead of throwing.
        /// </summary>
        internal void AddParametricParameter(string parameterName, ParametricParameterDTO min, ParametricParameterDTO typ, ParametricParameterDTO max)
        {
            minParametric[parameterName] = min;
            typParametric[parameterName] = typ;
            maxParametric[parameterName] = max;
        }

        /// <summary>
        ///     Adds a parameter of type "textual parameter".
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <param name="content">The parameter's content</param>
        public void AddTextualParameter(string parameterName, string content)
        {
            textual[parameterName] = content;
        }

        #endregion

        #region HasParametric

        /// <summary>
        ///     Gets the value of the given parameter indicating whether it exists in this DTO (in the internal Dictionary).
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <returns>True, if the parameter can be found within the internal Dictionary, else false</returns>
        public bool HasParametric(string parameterName)
        {
            // Checking only the max dictionary is enough because every add writes min, typ and max
            // together.
            return maxParametric.ContainsKey(parameterName);
        }

        #endregion

        #region Parametric Getters

        /// <summary>
        ///     Returns the min value of the given parameter. Parameter type: parametric
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <returns>The parameter's min value</returns>
        /// <exception cref="CalculationException">Thrown if no parameter with the given name is part of this DTO</exception>
        public PhysicalQuantity Min(string parameterName)
        {
            // ContainsKey is checked first so a missing name raises the subclass's
            // CalculationException rather than KeyNotFoundException.
            if (!minParametric.ContainsKey(parameterName)) {
                throw ExceptionForMissingParametricParameter(parameterName);
            }
            // Fails with NullReferenceException if a null min entry was stored under this name.
            return minParametric[parameterName].PhysicalQuantity;
        }

        /// <summary>
        ///     Returns the typ value of the given parameter. Parameter type: parametric
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <returns>The parameter's typ value</returns>
        /// <exception cref="CalculationException">Thrown if no parameter with the given name is part of this DTO</exception>
        public PhysicalQuantity Typ(string parameterName)
        {
            if (!typParametric.ContainsKey(parameterName)) {
                throw ExceptionForMissingParametricParameter(parameterName);
            }
            return typParametric[parameterName].PhysicalQuantity;
        }

        /// <summary>
        ///     Returns the max value of the given parameter. Parameter type: parametric
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <returns>The parameter's max value</returns>
        /// <exception cref="CalculationException">Thrown if no parameter with the given name is part of this DTO</exception>
        public PhysicalQuantity Max(string parameterName)
        {
            if (!maxParametric.ContainsKey(parameterName)) {
                throw ExceptionForMissingParametricParameter(parameterName);
            }
            return maxParametric[parameterName].PhysicalQuantity;
        }

        #endregion

        #region Textual Getters

        /// <summary>
        ///     Gets the value of the given parameter indicating whether it exists in this DTO (in the internal Dictionary).
        ///     Parameter type: textual
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <returns>True, if the parameter can be found within the internal Dictionary, else false</returns>
        public bool HasTextual(string parameterName)
        {
            return textual.ContainsKey(parameterName);
        }

        /// <summary>
        ///     Returns the string-content of the given parameter. Parameter type: textual
        /// </summary>
        /// <param name="parameterName">The parameter's name</param>
        /// <returns>The parameter's content</returns>
        /// <exception cref="CalculationException">Thrown if no parameter with the given name is part of this DTO</exception>
        public string Textual(string parameterName)
        {
            // A missing textual name raises the same exception used for missing parametric names.
            if (!textual.ContainsKey(parameterName)) {
                throw ExceptionForMissingParametricParameter(parameterName);
            }
            return textual[parameterName];
        }

        #endregion

        #region Validation Methods

        /// <summary>
        /// Returns the Status of the parameter's min value.
        /// </summary>
        /// <param name="parameterName">Given parameter name</param>
        /// <returns>ParametricParameter Status, None if the parameter is missing</returns>
        public ParametricStatus MinStatus(string parameterName)
        {
            // Status lookups never throw for an unknown name; they return None instead.
            if (!minParametric.ContainsKey(parameterName)) {
                return ParametricStatus.None;
            }
            return minParametric[parameterName].Status;
        }

        /// <summary>
        /// Returns the Status of the parameter's typ value.
        /// </summary>
        /// <param name="parameterName">Given parameter name</param>
        /// <returns>ParametricParameter Status, None if the parameter is missing</returns>
        public ParametricStatus TypStatus(string parameterName)
        {
            if (!typParametric.ContainsKey(parameterName)) {
                return ParametricStatus.None;
            }
            return typParametric[parameterName].Status;
        }

        /// <summary>
        /// Returns the Status of the parameter's max value.
        /// </summary>
        /// <param name="parameterName">Given parameter name</param>
        /// <returns>ParametricParameter Status, None if the parameter is missing</returns>
        public ParametricStatus MaxStatus(string parameterName)
        {
            if (!maxParametric.ContainsKey(parameterName)) {
                return ParametricStatus.None;
            }
            return maxParametric[parameterName].Status;
        }
        #endregion
    }
}
