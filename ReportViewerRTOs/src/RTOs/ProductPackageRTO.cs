/*
 * Describes a product package by a name and five dimensions, length, width, height, boardspace and
 * pitch, stored as plain doubles with no unit and serialized as protobuf members 1 to 6.
 */
using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    [Serializable]
    [ProtoContract]
#pragma warning disable S3875 // "operator==" should not be overloaded on reference types
    public class ProductPackageRTO
#pragma warning restore S3875 // "operator==" should not be overloaded on reference types
    {
        /// <summary>
        /// Copies every argument as given, with no range or null check, so a negative length or a
        /// null name is kept unchanged.
        /// </summary>
        public ProductPackageRTO(string name, double length, double width, double height, double boardspace, double pitch)
        {
            Name = name;
            Length = length;
            Width = width;
            Height = height;
            Boardspace = boardspace;
            Pitch = pitch;
        }

        [ProtoMember(1)]
        public string Name { get; set; }
        [ProtoMember(2)]
        public double Length { get; set; }
        [ProtoMember(3)]
        public double Width { get; set; }
        [ProtoMember(4)]
        public double Height { get; set; }
        [ProtoMember(5)]
        public double Boardspace { get; set; }
        [ProtoMember(6)]
        public double Pitch { get; set; }
    }
}
