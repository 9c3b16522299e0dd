/*
 * Tells the framework that VersionInfo is the type used for version information.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data.Extensions
{
	public class SCCoreVersionInfoExtension : IVersionInfoExtension
	{
		public Type GetVersionInfoType()
		{
			return typeof (VersionInfo);
		}
	}
}
