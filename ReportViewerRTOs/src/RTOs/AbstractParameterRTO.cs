/*
 * Abstract base that holds per-name parameter tables. Three dictionaries of ParametricParameterRTO
 * hold maximum, minimum and typical values, and a fourth holds text values. Each is created empty
 * and is never replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
    public abstract class AbstractParameterRTO
    {
        private readonly Dictionary<string, ParametricParameterRTO> maxParametric =
            new Dictionary<string, ParametricParameterRTO>();

        private readonly Dictionary<string, ParametricParameterRTO> minParametric =
            new Dictionary<string, ParametricParameterRTO>();

        private readonly Dictionary<string, string> textual = new Dictionary<string, string>();

        private readonly Dictionary<string, ParametricParameterRTO> typParametric =
            new Dictionary<string, ParametricParameterRTO>();
    }
}
