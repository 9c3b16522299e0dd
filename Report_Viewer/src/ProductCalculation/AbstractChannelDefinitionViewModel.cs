/*
 * Presents one channel definition to a WPF view and opens its channel configuration dialog. Every
 * display property reads the channelDefinition DTO on each access, so that field has to be set
 * before the view binds. ChannelName and IsActive write straight through to the DTO and raise
 * change notification. The wiring image and tooltip combine the DTO's wiring type and
 * parallel-primary number with _secondariesCount. Derived classes supply OnOpenLoadDefinition,
 * which the OpenLoadDefinitionCommand invokes, and UpdateProperties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.Services;
using DALDAREL.Gui.WPF.Commands;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Ioc;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation
{
	public abstract class AbstractChannelDefinitionViewModel : WorkspaceViewModel
	{
		/// <summary>
		/// Number of secondary channels wired in parallel to this channel; a non-zero value marks a
		/// parallel-group primary in the wiring image and tooltip.
		/// </summary>
		protected int _secondariesCount;
		protected List<ChannelDefinitionDTO> _channelDefinitionDtos;
		protected ChannelDefinitionDTO channelDefinition;
		protected IEventAggregator eventAggregator;
		protected IDialogUtility dialogUtility;
		protected AbstractCalculationService calculationService;
		protected IViewModelFactory viewModelFactory;

		public ICommand OpenLoadDefinitionCommand
		{
			get
			{
				// A new command object is built on every read of the property.
				return new RelayCommand(delegate
				{
					OnOpenLoadDefinition();
				});
			}
		}

		public bool IsShowDraftSelected { get; set; }

		public int ChannelNumber
		{
			get
			{
				return ChannelDefinition.ChannelNumber;
			}
		}

		public ChannelDefinitionDTO ChannelDefinition
		{
			get
			{
				return channelDefinition;
			}
		}

		public bool HasItCurve
		{
			get
			{
				// False when no load definition is attached; otherwise true once its ItCurve holds
				// at least one entry.
				return channelDefinition.LoadDefinition != null && channelDefinition.LoadDefinition.ItCurve.Any();
			}
		}

		public ChannelDefinitionViewModel PreviousChannel { get; set; }

		public ChannelDefinitionViewModel FirstSecondary { get; set; }

		protected abstract void OnOpenLoadDefinition();

		protected void OpenLoadDefinition(ChannelDefinitionViewModel selectedChannel, ChannelDefinitionDTO currentChannelDefinition)
		{
			// For full-bridge channels, the dialog shows the paired channel when the user selected
			// this channel's PreviousChannel. Otherwise the selected channel must be this one; if
			// it is not, a message names the two valid channel numbers and nothing opens. With no
			// selection, the null channel number compares unequal, so the message appears. Other
			// wiring types always open the current definition.
			ChannelDefinitionDTO loadDefinitionChannelDefinition = currentChannelDefinition;
			if (currentChannelDefinition.ChannelWiringType == ChannelWiringType.FullBridge)
			{
				if (selectedChannel != null && PreviousChannel == selectedChannel)
				{
					loadDefinitionChannelDefinition = selectedChannel.ChannelDefinition;
				}
				else if (currentChannelDefinition.ChannelNumber != selectedChannel?.ChannelNumber)
				{
					IocEnvironment.Container.Resolve<IDialogUtility>().Show($"To open this channel configuration, channel {currentChannelDefinition.ChannelNumber} " + $"or {PreviousChannel.ChannelNumber} has to be selected.", "Unable to open channel configuration");
					return;
				}
			}
			// The load definition always comes from this view model's own channel, even when the
			// paired channel's definition is the one displayed.
			ChannelConfiguration.ChannelConfigurationViewModel channelConfigurationViewModel = viewModelFactory.CreateChannelConfigurationViewModel(channelDefinition.LoadDefinition, loadDefinitionChannelDefinition);
			dialogUtility.Show(channelConfigurationViewModel, "Channel Configuration of channel " + loadDefinitionChannelDefinition.ChannelNumber.ToString());
		}

		public abstract void UpdateProperties();

		public ICommand HighlightLoadlistItemCommand
		{
			get
			{
				// Can execute only while the workspace is not read-only.
				return new RelayCommand(delegate
				{
					OnHighlightLoadlistItem();
				}, (object param) => !IsReadOnly);
			}
		}

		private void OnHighlightLoadlistItem()
		{
		}

		public Visibility IsPrimaryChannel
		{
			get
			{
				// A channel with no parallel primary number is itself a primary or stand-alone
				// channel.
				return LoadTypeExtension.BoolToVisibilityConverter(!channelDefinition.ParallelPrimaryChannelNumber.HasValue);
			}
		}

		public string IsActiveImage
		{
			get
			{
				if (!IsActive)
				{
					return "/Report-Viewer;component/Resources/Disable32.png";
				}
				return "/Report-Viewer;component/Resources/Enable Convex32.png";
			}
		}

		public string IsActiveToolTip
		{
			get
			{
				if (!IsActive)
				{
					return "Channel is inactive";
				}
				return "Channel is active";
			}
		}

		public string LoadTypeImage
		{
			get
			{
				// A channel without a load definition shows the image of LoadType.None.
				return LoadTypeExtension.ToImagePath(channelDefinition.LoadDefinition?.LoadType ?? LoadType.None);
			}
		}

		public string ChannelWiringImage
		{
			get
			{
				// A primary with secondaries that is not a full bridge gets a parallel symbol: the
				// bridge variant for half bridges and the plain one otherwise. For example, a half
				// bridge with 2 secondaries shows ParallelBridge.png. Every other case shows the
				// wiring type's own image.
				if (!channelDefinition.ParallelPrimaryChannelNumber.HasValue && _secondariesCount != 0 && channelDefinition.ChannelWiringType != ChannelWiringType.FullBridge)
				{
					if (channelDefinition.ChannelWiringType != ChannelWiringType.HalfBridge)
					{
						return "/Report-Viewer;component/Resources/parallel_symbol.png";
					}
					return "/Report-Viewer;component/Resources/ParallelBridge.png";
				}
				return LoadTypeExtension.ToImagePath(channelDefinition.ChannelWiringType);
			}
		}

		public string ChannelWiringTypeToolTip
		{
			get
			{
				if (_secondariesCount != 0 && !channelDefinition.ParallelPrimaryChannelNumber.HasValue && ChannelDefinition.ChannelWiringType != ChannelWiringType.FullBridge)
				{
					string message = " Channels";
					if (channelDefinition.ChannelWiringType == ChannelWiringType.HalfBridge)
					{
						message = " Half Bridge Channels";
					}
					// For example, 3 secondaries on a half bridge give "Primary Channel of 3 Half
					// Bridge Channels".
					return "Primary Channel of " + _secondariesCount.ToString() + message;
				}
				return LoadTypeExtension.ToToolTipText(channelDefinition.ChannelWiringType);
			}
		}

		public string ChannelName
		{
			get
			{
				return channelDefinition.ChannelName;
			}
			set
			{
				channelDefinition.ChannelName = value;
				OnPropertyChanged("ChannelName");
			}
		}

		public bool IsActive
		{
			get
			{
				return channelDefinition.IsActive;
			}
			set
			{
				channelDefinition.IsActive = value;
				OnPropertyChanged("IsActive");
			}
		}

		public void ResetChannelName()
		{
			// Goes through the ChannelName setter, so the DTO is updated and change notification
			// raised; channel 5 becomes "Channel 5".
			ChannelName = "Channel " + ChannelNumber.ToString();
		}
	}
}
