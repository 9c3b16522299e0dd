/*
 * Describes a scenario with id and name, pause and counter values, the SCP instances it contains,
 * report attachment, a ZTHScenario reference and simulation options.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [ProtoContract]
    [Serializable]
    public class ScenarioRTO
    {
        [ProtoMember(1)]
        public string Id { get; set; }

        [ProtoMember(2)]
        public string Name { get; set; }

        [ProtoMember(3)]
        public int Pause { get; set; }

        [ProtoMember(4)]
        public int Counter { get; set; }

        /// <summary>
        /// Declared as IList but initialized with a List, so a new scenario starts with an empty,
        /// writable collection.
        /// </summary>
        [ProtoMember(5)]
        public IList<ScpInstanceRTO> SCPs { get; set; } = new List<ScpInstanceRTO>();

        [ProtoMember(6)]
        public bool IsAttachedToReport { get; set; }

        [ProtoMember(7)]
        public string ZTHScenario { get; set; }

        /// <summary>
        /// Defaults to 0, which cannot be told apart from an unset double.
        /// </summary>
        [ProtoMember(8)]
        public double DefaultSamplingRate { get; set; } = 0;

        [ProtoMember(9)]
        public bool UseNewSimulation { get; set; }
    }
}
