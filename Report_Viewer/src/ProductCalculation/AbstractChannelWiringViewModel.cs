/*
 * Holds the channel view models of one wiring together with the load list items assigned to its
 * channels. SetAssignedLoadListItems replaces the assignments and rebuilds the ProjectVersion and
 * FuseSupply summary strings from them. The two lookups search the current assignment list.
 * RebuildChannelDefinitionViewModels empties the channel collection and leaves refilling it to the
 * derived class's UpdateChannelDefinitions. OpenChannelManager shows a dialog scoped to the
 * selected project and product.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Report_Viewer.Calculation.ProductCalculation.ChannelManager;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using Report_Viewer.Calculation.Services;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation
{
	public abstract class AbstractChannelWiringViewModel : WorkspaceViewModel
	{
		private string projectVersion;
		private string fuseSupply;
		/// <summary>
		/// Starts as an empty list so lookups and the summary builders work before any assignment
		/// is set.
		/// </summary>
		private IList<AssignedLoadListItemDTO> assignedLoadListItems = new List<AssignedLoadListItemDTO>();
		protected ObservableCollection<ChannelDefinitionViewModel> channelDefinitions;
		protected IEventAggregator eventAggregator;
		protected IDialogUtility DialogUtility;
		protected IViewModelFactory viewModelFactory;
		protected AbstractCalculationService calculationService;

		public bool IsPartitioning { get; set; }

		public string SelectedCalcProject { get; set; }

		public string SelectedCalcProduct { get; set; }

		public ObservableCollection<ChannelDefinitionViewModel> ChannelDefinitions
		{
			get
			{
				return channelDefinitions;
			}
			set
			{
				channelDefinitions = value;
				OnPropertyChanged("ChannelDefinitions");
			}
		}

		public IEventAggregator LocalEventAggregator { get; set; }

		public string CalculationPresetId { get; set; }

		public string ProjectVersion
		{
			get
			{
				return projectVersion;
			}
			set
			{
				projectVersion = value;
				OnPropertyChanged("ProjectVersion");
			}
		}

		public string FuseSupply
		{
			get
			{
				return fuseSupply;
			}
			set
			{
				fuseSupply = value;
				OnPropertyChanged("FuseSupply");
			}
		}

		public IList<AssignedLoadListItemDTO> AssignedLoadListItems
		{
			get
			{
				return assignedLoadListItems;
			}
			set
			{
				assignedLoadListItems = value;
				OnPropertyChanged("AssignedLoadListItems");
			}
		}

		public ChannelWiring ChannelWiring { get; set; } = new ChannelWiring();

		public AssignedLoadListItemDTO GetAssignementOfChannel(int channelNumber)
		{
			// Returns the first assignment for the channel, or null when none matches.
			return AssignedLoadListItems.FirstOrDefault((AssignedLoadListItemDTO x) => x.ChannelNumber == channelNumber);
		}

		public AssignedLoadListItemDTO GetAssignement(string assignmentId)
		{
			return AssignedLoadListItems.FirstOrDefault((AssignedLoadListItemDTO x) => x.Id == assignmentId);
		}

		protected string BuildProjectVersionString(IList<AssignedLoadListItemDTO> assignedLoadlistItem)
		{
			string newProjectVersion = "Project Version: ";
			// Select is lazy, so ToList is what forces the concatenating lambda to run once per
			// distinct version. Versions "A", "B", "A" yield "Project Version: A*B*", and an empty
			// list leaves just the prefix.
			assignedLoadlistItem.Select((AssignedLoadListItemDTO x) => x.ProjectVersion).Distinct().Select((string x) => newProjectVersion = newProjectVersion + x + "*")
				.ToList();
			return newProjectVersion;
		}

		protected string BuildFuseSupplyString(IList<AssignedLoadListItemDTO> assignedLoadlistItem)
		{
			string newFuseSupply = "Fuse/Supply: ";
			// Same pattern as the project version: each distinct fuse/supply value is appended
			// with a trailing asterisk.
			assignedLoadlistItem.Select((AssignedLoadListItemDTO x) => x.FuseSupply).Distinct().Select((string x) => newFuseSupply = newFuseSupply + x + "*")
				.ToList();
			return newFuseSupply;
		}

		public int GetActiveChannelCount()
		{
			int count = 0;
			// Needs ChannelDefinitions assigned; for example, four channels with three active
			// return 3.
			foreach (ChannelDefinitionViewModel channelDefinition in ChannelDefinitions)
			{
				if (channelDefinition.IsActive)
				{
					count++;
				}
			}
			return count;
		}

		public void SetAssignedLoadListItems(IList<AssignedLoadListItemDTO> newAssignedLoadlistItems)
		{
			// Setting the list through this method keeps ProjectVersion and FuseSupply in step;
			// assigning AssignedLoadListItems alone leaves them unchanged.
			AssignedLoadListItems = newAssignedLoadlistItems;
			ProjectVersion = BuildProjectVersionString(AssignedLoadListItems);
			FuseSupply = BuildFuseSupplyString(AssignedLoadListItems);
		}

		protected void OpenChannelManager()
		{
			// The manager is built for the currently selected project and product and shown as a
			// large dialog with Save and Cancel buttons.
			ChannelManagerViewModel channelManagerViewModel = viewModelFactory.CreateChannelManagerViewModel(SelectedCalcProject, SelectedCalcProduct);
			DialogUtility.Show(channelManagerViewModel, "ChannelManager", "", DialogSizeEnum.Large, DialogButtonsEnum.SaveCancel);
		}

		protected abstract void UpdateChannelDefinitions();

		protected void RebuildChannelDefinitionViewModels()
		{
			// Clearing first means UpdateChannelDefinitions refills an empty collection. The same
			// ObservableCollection instance is kept, so bound views see the reset through
			// collection notifications, not a ChannelDefinitions property change.
			ChannelDefinitions.Clear();
			UpdateChannelDefinitions();
		}
	}
}
