/*
 * Wraps AutoMapper's static Mapper in extension methods and declares the profile of maps for
 * channel definitions and load definition DTOs. The static constructor first forces
 * RtoDtoMapExtension's static initialization and then checks this profile, so the mapper is set up
 * before any member here is used. The two list Map overloads rebuild workspace and project
 * analysis chart data level by level with new list and chart objects. The values passed to those
 * constructors are reused as they are.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;


namespace Report_Viewer.Calculation.ExtensionMethods
{
	public static class CalculationMapExtension
	{

		/// <summary>
		/// Runs before the first use of any member of this class, so both generic Map calls see a
		/// configured Mapper.
		/// </summary>
		static CalculationMapExtension()
		{
			// The profile is added by the one Mapper.Initialize in RtoDtoMapExtension.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RtoDtoMapExtension).TypeHandle);
			// Any exception from the validation is caught here, so type initialization continues.
			// A mapping problem would then show up when a map is actually used.
			try
			{
				// AutoMapper checks that every destination member of this profile's maps is either
				// mapped or explicitly ignored.
				Mapper.Configuration.AssertConfigurationIsValid<EasyAPECalculationProfile>();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Its body is empty. Calling it runs the static constructor above if it has not run yet.
		/// </summary>
		internal static void InitForTests()
		{
		}

		public static TTarget Map<TSource, TTarget>(this TSource source)
		{
			return Mapper.Map<TSource, TTarget>(source);
		}

		/// <summary>
		/// With a null target this behaves like the overload above and returns a new object.
		/// Otherwise the mapped members are written into the given instance, and that same instance
		/// is returned, so existing references to it stay valid.
		/// </summary>
		public static TTarget Map<TSource, TTarget>(this TSource source, TTarget target)
		{
			if (target == null)
			{
				return Mapper.Map<TSource, TTarget>(source);
			}
			Mapper.Map(source, target);
			return target;
		}

		/// <summary>
		/// For example, 2 entries with 3 series each give 2 new entries and 6 new series objects.
		/// An empty list gives an empty list.
		/// </summary>
		public static List<WorkspaceAnalysisData> Map(this List<WorkspaceAnalysisData> workspaceAnalysisData)
		{
			var result = new List<WorkspaceAnalysisData>();

			foreach (WorkspaceAnalysisData data in workspaceAnalysisData)
			{
				var waBarChartSeriesDataList = new List<WorkspaceAnalysisBarChartSeriesData>();

				foreach (WorkspaceAnalysisBarChartSeriesData s in data.SeriesData)
				{
					var waBarChartDataList = new List<WorkspaceAnalysisBarChartData>();

					foreach (WorkspaceAnalysisBarChartData barChartData in s.Values)
					{
						var waBarChartData = new WorkspaceAnalysisBarChartData(barChartData.Name, barChartData.Value, barChartData.Color);
						waBarChartDataList.Add(waBarChartData);
					}

					waBarChartSeriesDataList.Add(new WorkspaceAnalysisBarChartSeriesData(s.Name, waBarChartDataList));
				}

				// Name is set through an initializer because this constructor takes only the axis
				// names and the series.
				result.Add(new WorkspaceAnalysisData(data.XAxisName, data.YAxisName, waBarChartSeriesDataList) {Name = data.Name});
			}

			return result;
		}

		/// <summary>
		/// Works like the workspace overload, except that bar values also carry FilterTokens and
		/// the name is passed to the constructor.
		/// </summary>
		public static List<ProjectAnalysisData> Map(this List<ProjectAnalysisData> projectAnalysisData)
		{
			var result = new List<ProjectAnalysisData>();

			foreach (ProjectAnalysisData data in projectAnalysisData)
			{
				var waBarChartSeriesDataList = new List<ProjectAnalysisBarChartSeriesData>();

				foreach (ProjectAnalysisBarChartSeriesData s in data.SeriesData)
				{
					var waBarChartDataList = new List<ProjectAnalysisBarChartData>();

					foreach (ProjectAnalysisBarChartData barChartData in s.Values)
					{
						var waBarChartData = new ProjectAnalysisBarChartData(barChartData.Name, barChartData.Value, barChartData.Color, barChartData.FilterTokens);
						waBarChartDataList.Add(waBarChartData);
					}

					waBarChartSeriesDataList.Add(new ProjectAnalysisBarChartSeriesData(s.Name, waBarChartDataList));
				}

				result.Add(new ProjectAnalysisData(data.Name, data.XAxisName, data.YAxisName, waBarChartSeriesDataList));
			}

			return result;
		}

		internal class EasyAPECalculationProfile : Profile
		{
			public EasyAPECalculationProfile()
			{
				// The two ignored members are left at their defaults on a new object, or unchanged
				// on an existing target. Topology and LoadDefinition are renamed to the Assigned
				// members.
				CreateMap<ChannelDefinitionDTO, ChannelDefinition>()
					.ForMember(dest => dest.ChannelTypeParameter, opt => opt.Ignore())
					.ForMember(dest => dest.AssignedTopology, opt => opt.MapFrom(x => x.Topology))
					.ForMember(dest => dest.AssignedLoadDefinition, opt => opt.MapFrom(x => x.LoadDefinition))
					.ForMember(dest => dest.ParallelPrimary, opt => opt.Ignore());

				// Same-type maps let Map produce a new instance of a load definition DTO with its
				// members taken from the source.
				CreateMap<LoadDefinitionBulbDTO, LoadDefinitionBulbDTO>();
				CreateMap<LoadDefinitionCommunicationDTO, LoadDefinitionCommunicationDTO>();
				CreateMap<LoadDefinitionElectronicDTO, LoadDefinitionElectronicDTO>();
				CreateMap<LoadDefinitionLedDTO, LoadDefinitionLedDTO>();
				CreateMap<LoadDefinitionMotorDTO, LoadDefinitionMotorDTO>();
				CreateMap<LoadDefinitionOhmicDTO, LoadDefinitionOhmicDTO>();
				CreateMap<LoadDefinitionRelaisDTO, LoadDefinitionRelaisDTO>();
				CreateMap<LoadDefinitionSupplyDTO, LoadDefinitionSupplyDTO>();
			}
		}
	}
}
