/*
 * Supplies the type used to hold version information.
 */
using System;

namespace DALDAREL.NH.Base
{
	public interface IVersionInfoExtension
	{
		Type GetVersionInfoType();
	}
}
