/*
 * Builds the variable definitions of a grid element as XML text in export form.
 * GlobalWorkWithConfig reads from the settings which standard actions are shown in grid rows into
 * a static list. DktGridParameters walks the grid's XML node and puts each filter into its
 * TemplateHelper's list, and each declared variable and each grid action into Vars. Action
 * variables take their type from GlobalConfigGeneral.ImageType, so both static settings classes
 * need their FromXml run before the constructor. VariableList appends each variable as text, and
 * ToKMW returns what has built up.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using PuntoExe.Patterns.PXTools.Helper;

namespace PuntoExe.Patterns.PXWorkWith.Helpers
{
// ------------------------------------------------------------------------
// GlobalWorkWithConfig class: the standard actions shown in grid rows
// ------------------------------------------------------------------------
	public class GlobalWorkWithConfig
	{
		/// <summary>
		/// Static state shared by every DktGridParameters built afterwards.
		/// </summary>
		public static List<string> GridActions = new List<string>();

		// --------------------------------------------------------------------
		// FromXml
		// --------------------------------------------------------------------
		public static void FromXml(XmlDocument settings)
		{
			// A new list rather than an append, so a second load replaces the actions: Update then
			// Delete leaves only Delete.
			GridActions = new List<string>();
			// Any child of StandardActions whose InGrid attribute is exactly 'true' counts, and
			// its element name becomes the variable name; InGrid="false" or a missing attribute is
			// skipped.
			foreach (XmlNode action in settings.SelectNodes("/*/StandardActions/*[@InGrid='true']"))
				GridActions.Add(action.Name);
		}
	}

// ------------------------------------------------------------------------
// DktGridParameters class: the variables of a grid element
// ------------------------------------------------------------------------
	public class DktGridParameters
	{
		/// <summary>
		/// Filter variables go here, apart from Vars, so the two lists can be rendered separately.
		/// </summary>
		public TemplateHelper TemplateHelper = new TemplateHelper();
		public VariableList Vars = new VariableList();

		// --------------------------------------------------------------------
		// DktGridParameters constructor
		// --------------------------------------------------------------------
		public DktGridParameters(PXWorkWithInstance instance, UGridElement gridElement, XmlNode gridNode)
		{
			// A filter on CustomerName becomes variable CustomerName with idBasedOn set to
			// Attribute:CustomerName.
			foreach (XmlElement filter in gridNode.SelectNodes("filters/filter"))
				TemplateHelper.ObjectVariables.Add(filter.GetAttribute("attribute"), "idBasedOn", "Attribute:" + filter.GetAttribute("attribute"));
			// Only variable elements under attributes are added here; attribute elements there
			// yield nothing.
			foreach (XmlElement variable in gridNode.SelectNodes("attributes/variable"))
				Vars.Add(variable.GetAttribute("name"), "idATTCUSTOMTYPE", "bas:" + variable.GetAttribute("type"), "Length", variable.GetAttribute("length"));
			// Actions come after the declared variables, in settings document order.
			foreach (string action in GlobalWorkWithConfig.GridActions)
				Vars.Add(action, "idATTCUSTOMTYPE", "bas:" + GlobalConfigGeneral.ImageType);
		}
	}

// ------------------------------------------------------------------------
// TemplateHelper class
// ------------------------------------------------------------------------
	public class TemplateHelper
	{
		public VariableList ObjectVariables = new VariableList();

		// --------------------------------------------------------------------
		// GetObjectVariables
		// --------------------------------------------------------------------
		public string GetObjectVariables()
		{
			// Returns an empty string when no variable was added.
			return ObjectVariables.ToKMW();
		}
	}

// ------------------------------------------------------------------------
// VariableList class: GeneXus variable definitions in export form
// ------------------------------------------------------------------------
	public class VariableList
	{
		/// <summary>
		/// Every added variable, appended in call order.
		/// </summary>
		private StringBuilder m_Kmw = new StringBuilder();

		// --------------------------------------------------------------------
		// Add: a variable with its property names and values, in pairs
		// --------------------------------------------------------------------
		public void Add(string name, params string[] properties)
		{
			// The separator goes only between entries, so the text has no leading or trailing line
			// break.
			if (m_Kmw.Length > 0)
				m_Kmw.Append("\r\n");
			m_Kmw.Append("<Variable Name=\"" + name + "\"><Properties>");
			// Properties are read as name and value pairs; an odd count makes properties[i + 1]
			// out of range on the last step.
			for (int i = 0; i < properties.Length; i += 2)
				m_Kmw.Append("<Property><Name>" + properties[i] + "</Name><Value>" + properties[i + 1] + "</Value></Property>");
			m_Kmw.Append("</Properties></Variable>");
		}

		// --------------------------------------------------------------------
		// ToKMW
		// --------------------------------------------------------------------
		public string ToKMW()
		{
			return m_Kmw.ToString();
		}
	}
}
