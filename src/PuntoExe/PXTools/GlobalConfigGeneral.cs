/*
 * Holds the image type from the General element of a settings document in a static field that
 * DktGridParameters reads when typing grid action variables.
 */
using System;
using System.Xml;

namespace PuntoExe.Patterns.PXTools.Helper
{
// ------------------------------------------------------------------------
// GlobalConfigGeneral class: the general settings of PuntoExe's patterns
// ------------------------------------------------------------------------
	public class GlobalConfigGeneral
	{
		/// <summary>
		/// Static and shared by every reader; null until FromXml runs, and each later FromXml call
		/// overwrites it.
		/// </summary>
		public static string ImageType;

		// --------------------------------------------------------------------
		// FromXml
		// --------------------------------------------------------------------
		public static void FromXml(XmlDocument settings)
		{
			// The path matches a root element of any name, so "<PXWorkWithSettings><General
			// ImageType=\"Bitmap\"/></PXWorkWithSettings>" gives "Bitmap"; if the attribute is
			// absent, SelectSingleNode returns null and reading Value throws.
			ImageType = settings.SelectSingleNode("/*/General/@ImageType").Value;
		}
	}
}
