/*
 * Declares an empty marker attribute that can be placed on classes, structs, enums and interfaces.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Attributes {
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class ScriptApiAttribute : Attribute { }
}
