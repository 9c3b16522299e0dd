/*
 * A result made of text lines under a name; ToString renders the name followed by the lines joined
 * with newlines.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ReportViewerRTOs.RTOs.Results.Models
{
    [Serializable]
    [ProtoContract]
    public class BlockDiagramResultRTO : AbstractResultRTO
    {
        [ProtoMember(1)]
        public List<string> Description { get; set; } = new List<string>();

        /// <summary>
        /// protobuf-net can create instances through this non-public constructor; other code must
        /// supply a name.
        /// </summary>
        private BlockDiagramResultRTO()
        {
        }

        public BlockDiagramResultRTO(string name) : base(name)
        {
        }

        /// <summary>
        /// This hides the base property instead of overriding it, so a read through an
        /// AbstractResultRTO reference gets the base value, which is also false.
        /// </summary>
        public new bool HasSearchParameter => false;

        public override string ToString()
        {
            string descriptionText = string.Empty;
            foreach (var item in Description)
            {
                descriptionText += item + "\n";
            }
            // Drops the trailing newline: lines "a" and "b" build "a\nb\n" and end as "a\nb". With
            // no lines the text stays empty and the result is just the name followed by " =  ".
            if (descriptionText.Length > 0)
            {
                descriptionText = descriptionText.Remove(descriptionText.Length - 1);
            }
            return Name + " =  " + descriptionText;
        }
    }
}
