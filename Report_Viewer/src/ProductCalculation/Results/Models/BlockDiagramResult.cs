using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using System;
using System.Collections.Generic;


namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
	/// <summary>
	/// The private parameterless constructor supports serializers that need to construct an empty
	/// instance.
	/// </summary>
	[Serializable]
	public class BlockDiagramResult : AbstractResult
	{
		public List<string> Description { get; set; } = new List<string>();
		
		private BlockDiagramResult() { }

		public BlockDiagramResult(string name)
			: base(name) { }

		public override bool HasSearchParameter => false;

		public void AddNewLine(string newLineContent)
		{
			this.Description.Add(newLineContent);
		}

		public override string ToString()
		{
			string descriptionText = string.Empty;

			foreach (var item in this.Description)
			{
				descriptionText += item + "\n";
			}

			// Only the trailing line break is trimmed, so an empty description yields just the
			// name followed by " =  ".
			descriptionText = descriptionText.TrimEnd('\n');

			return this.Name + " =  " + descriptionText;
		}
	}
}
