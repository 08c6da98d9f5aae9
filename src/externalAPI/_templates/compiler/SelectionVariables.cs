/*
 * Generates a GeneXus variables part for the selection element of a work-with pattern instance.
 * SelectionVariables is the entry template: its RenderCode loads the pattern instance, resolves
 * the selection element and its XML node, then creates a GridVariables, passes these values to it
 * through SetProperty, and renders it into the shared Response. GridVariables writes a Part
 * element of type Variables, filled with object variables and grid variables taken from a helper
 * built on the instance, element and node. Both templates keep their inputs in a PropertyTable
 * keyed by name, while their descriptive strings live in static fields shared by every instance.
 * TemplatesClassesFactory maps a template name to a new template object.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Helper;
using Artech.Genexus.Common;
using Artech.Genexus.Common.Parts;
using Artech.Architecture.Common.Services;
using Artech.Architecture.Common.Descriptors;
using Artech.Architecture.Common.Properties;
using Artech.Architecture.Common;
using Artech.Common.Properties;
using Artech.Packages.Patterns.Expressions;
using Artech.Packages.Patterns.Objects;
using Artech.Packages.Patterns.Forms;
using Artech.Packages.Patterns;
using PuntoExe.Patterns.PXWorkWith;
using PuntoExe.Patterns.PXTools;

namespace Artech.TemplateEngine
{
// ------------------------------------------------------------------------
// SelectionVariables class
// ------------------------------------------------------------------------
	[Serializable]
	public class SelectionVariables : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
	{

		// --------------------------------------------------------------------
		// SelectionVariables constructor
		// --------------------------------------------------------------------
		public SelectionVariables()
		{
		}

		/// <summary>
		/// Holds the nested template; CompileGridVariables replaces it on every RenderCode call, so
		/// properties set during an earlier render do not carry over.
		/// </summary>
		protected Template m_GridVariables;


// --- Properties declarations ---

		private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XTilo\DktCompiler\PXWorkWith\";
		public static string myLanguageString = "C#";
		public static string myDescription = "Selection Web Form";
		public static string myTargetLanguage = "GX";

		/// <summary>
		/// Each instance starts with its own table declaring the keys Object, Part, Instance and
		/// Element, which the typed properties below read and write.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();

		// --------------------------------------------------------------------
		// IsMainTemplate
		// --------------------------------------------------------------------
		public virtual bool IsMainTemplate {
			get {
				// Always true, which marks this class as the entry template rather than an
				// included one.
				return true;
			}
		}

		// --------------------------------------------------------------------
		// DirectoryName
		// --------------------------------------------------------------------
		public virtual string DirectoryName {
			get {
				return myDirectoryName;
			}
			set {
				// Writes a static field, so setting this on one instance changes the value seen by
				// every SelectionVariables instance.
				myDirectoryName = value;
			}
		}

		// --------------------------------------------------------------------
		// LanguageString
		// --------------------------------------------------------------------
		public virtual string LanguageString {
			get {
				return myLanguageString;
			}
			set {
				myLanguageString = value;
			}
		}

		// --------------------------------------------------------------------
		// Description
		// --------------------------------------------------------------------
		public virtual string Description {
			get {
				return myDescription;
			}
			set {
				myDescription = value;
			}
		}

		// --------------------------------------------------------------------
		// TargetLanguage
		// --------------------------------------------------------------------
		public virtual string TargetLanguage {
			get {
				return myTargetLanguage;
			}
			set {
				myTargetLanguage = value;
			}
		}

		// --------------------------------------------------------------------
		// PropertiesObject
		// --------------------------------------------------------------------
		public virtual PropertyTable PropertiesObject {
			get {
				return m_Properties;
			}
			set {
				m_Properties = value;
			}
		}

		// --------------------------------------------------------------------
		// Object
		// --------------------------------------------------------------------
		[Description("")]
		public virtual KBObject Object {
			get {
				// The key must match the PropertySpec name registered in CreatePropertiesTable;
				// the stored value is cast back to KBObject on each read.
				return (KBObject)m_Properties["Object"];
			}
			set {
				m_Properties["Object"] = value;
			}
		}

		// --------------------------------------------------------------------
		// Part
		// --------------------------------------------------------------------
		[Description("")]
		public virtual KBObjectPart Part {
			get {
				return (KBObjectPart)m_Properties["Part"];
			}
			set {
				m_Properties["Part"] = value;
			}
		}

		// --------------------------------------------------------------------
		// Instance
		// --------------------------------------------------------------------
		[Description("")]
		public virtual PatternInstance Instance {
			get {
				return (PatternInstance)m_Properties["Instance"];
			}
			set {
				m_Properties["Instance"] = value;
			}
		}

		// --------------------------------------------------------------------
		// Element
		// --------------------------------------------------------------------
		[Description("")]
		public virtual PatternInstanceElement Element {
			get {
				return (PatternInstanceElement)m_Properties["Element"];
			}
			set {
				m_Properties["Element"] = value;
			}
		}


		// --------------------------------------------------------------------
		// CreateEmptyPropertiesTable
		// --------------------------------------------------------------------
public virtual void CreateEmptyPropertiesTable() {
	// Replaces the whole table, which discards any Object, Part, Instance or Element set before.
	m_Properties = CreatePropertiesTable();
}

		// --------------------------------------------------------------------
		// CompileGridVariables
		// --------------------------------------------------------------------
		private void CompileGridVariables() {
			m_GridVariables = new GridVariables();
		}
		// --------------------------------------------------------------------
		// RenderCode
		// --------------------------------------------------------------------
		public virtual void RenderCode(TextWriter writer)
		{
Write(writer, "\r\n");
// Instance must be set before rendering; it is wrapped here as the typed work-with instance that
// the nested template expects.
PXWorkWithInstance pInstance = PXWorkWithInstance.Load(Instance);
// Resolves the generic Element into its typed selection element within the loaded instance.
SelectionElement pSelectionElement = pInstance.GetElement<SelectionElement>(Element);
// Serializes the pattern part so the element can be located by its path in the XML.
XmlDocument xmlVarDoc = Instance.PatternPart.ToXmlDocument();
// InternalPath is used as an XPath query; if nothing matches, SelectSingleNode returns null and
// that null is what GridNode receives.
XmlNode xmlSelectionNode = xmlVarDoc.SelectSingleNode(Element.InternalPath);
 
			Write(writer, "\r\n");

// ---  Including module "GridVariables" ---
// --------------------------------------------------------------------
// Object Editor - GridVariables module include code
// --------------------------------------------------------------------

			CompileGridVariables();

if (m_GridVariables != null) {
	m_GridVariables.SetProperty("Object", Object);
	m_GridVariables.SetProperty("Part", Part);
	m_GridVariables.SetProperty("Element", Element);
	m_GridVariables.SetProperty("IndentLevel", IndentLevel);
	
    // The loaded PXWorkWithInstance is passed rather than the raw Instance, because GridVariables
    // casts its Instance value to PXWorkWithInstance when it reads it.
    m_GridVariables.SetProperty("Instance", pInstance);
	// GridVariables reads this value back as a UGridElement, so the selection element must be
	// usable under that type.
	m_GridVariables.SetProperty("GridElement", pSelectionElement);
	m_GridVariables.SetProperty("GridNode", xmlSelectionNode);
	// Renders into the base Response and shares m_NewLinePending by reference, so the nested
	// output continues the same stream and pending-newline state.
	m_GridVariables.Render(Response, ref m_NewLinePending);
}

		}



		// --------------------------------------------------------------------
		// DisposeDomain
		// --------------------------------------------------------------------
		public virtual void DisposeDomain() {
		}

		/// <summary>
		/// Builds the table of named, typed slots; the names here are the only keys the typed
		/// properties use, so renaming one requires changing both places.
		/// </summary>
		static PropertyTable CreatePropertiesTable() {
			PropertyTable tempPropertyTable = new PropertyTable();

			tempPropertyTable.Properties.Add(new PropertySpec("Object", typeof(KBObject), "", ""));


			tempPropertyTable.Properties.Add(new PropertySpec("Part", typeof(KBObjectPart), "", ""));


			tempPropertyTable.Properties.Add(new PropertySpec("Instance", typeof(PatternInstance), "", ""));


			tempPropertyTable.Properties.Add(new PropertySpec("Element", typeof(PatternInstanceElement), "", ""));

			return tempPropertyTable;
		}
	}

// ------------------------------------------------------------------------
// GridVariables class
// ------------------------------------------------------------------------
	[Serializable]
	public class GridVariables : Template, ITemplateInterface, ITemplateInfoInterface
	{

		// --------------------------------------------------------------------
		// GridVariables constructor
		// --------------------------------------------------------------------
		public GridVariables()
		{
		}





// --- Properties declarations ---

		private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XTilo\DktCompiler\PXWorkWith\";
		public static string myLanguageString = "C#";
		/// <summary>
		/// Shared by every GridVariables instance, since the Description setter writes this static
		/// field.
		/// </summary>
		public static string myDescription = "Selection and Grid Tab Variables";
		public static string myTargetLanguage = "GX";

		/// <summary>
		/// Declares only Instance, GridElement and GridNode; these are the values
		/// SelectionVariables supplies before rendering.
		/// </summary>
		protected PropertyTable m_Properties = CreatePropertiesTable();

		// --------------------------------------------------------------------
		// DirectoryName
		// --------------------------------------------------------------------
		public virtual string DirectoryName {
			get {
				return myDirectoryName;
			}
			set {
				myDirectoryName = value;
			}
		}

		// --------------------------------------------------------------------
		// LanguageString
		// --------------------------------------------------------------------
		public virtual string LanguageString {
			get {
				return myLanguageString;
			}
			set {
				myLanguageString = value;
			}
		}

		// --------------------------------------------------------------------
		// Description
		// --------------------------------------------------------------------
		public virtual string Description {
			get {
				return myDescription;
			}
			set {
				myDescription = value;
			}
		}

		// --------------------------------------------------------------------
		// TargetLanguage
		// --------------------------------------------------------------------
		public virtual string TargetLanguage {
			get {
				return myTargetLanguage;
			}
			set {
				myTargetLanguage = value;
			}
		}

		// --------------------------------------------------------------------
		// PropertiesObject
		// --------------------------------------------------------------------
		public virtual PropertyTable PropertiesObject {
			get {
				return m_Properties;
			}
			set {
				m_Properties = value;
			}
		}

		// --------------------------------------------------------------------
		// Instance
		// --------------------------------------------------------------------
		[Description("")]
		public virtual PXWorkWithInstance Instance {
			get {
				// Reading throws an InvalidCastException if a value of another type was stored
				// under this key.
				return (PXWorkWithInstance)m_Properties["Instance"];
			}
			set {
				m_Properties["Instance"] = value;
			}
		}

		// --------------------------------------------------------------------
		// GridElement
		// --------------------------------------------------------------------
		[Description("")]
		public virtual UGridElement GridElement {
			get {
				// Cast on each read, so a value stored under this key that is not a UGridElement
				// fails here.
				return (UGridElement)m_Properties["GridElement"];
			}
			set {
				m_Properties["GridElement"] = value;
			}
		}

		// --------------------------------------------------------------------
		// GridNode
		// --------------------------------------------------------------------
		[Description("")]
		public virtual XmlNode GridNode {
			get {
				// May be null when the selection path matched no node in the pattern XML.
				return (XmlNode)m_Properties["GridNode"];
			}
			set {
				m_Properties["GridNode"] = value;
			}
		}


		// --------------------------------------------------------------------
		// CreateEmptyPropertiesTable
		// --------------------------------------------------------------------
public virtual void CreateEmptyPropertiesTable() {
	m_Properties = CreatePropertiesTable();
}

		// --------------------------------------------------------------------
		// RenderCode
		// --------------------------------------------------------------------
		public virtual void RenderCode(TextWriter writer)
		{
			// Opens the part element; the type attribute value comes from PartType.Variables and
			// the closing tag is written last.
			Write(writer, "<Part type=\"");
			Write(writer, PartType.Variables);
			Write(writer, "\">\r\n");
// Settings are looked up from the model that owns the instance, so Instance must be set before
// this runs.
PXWorkWithSettings wwSettings = PXWorkWithSettings.Get(Instance.Model);

// Both global configurations are loaded from the model settings before the grid parameters are
// built, and a new settings document is produced for each of the two calls.
PuntoExe.Patterns.PXWorkWith.Helpers.GlobalWorkWithConfig.FromXml(wwSettings.ToXmlDocument());
PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(wwSettings.ToXmlDocument());

// Combines the instance, the grid element and its XML node into one parameters object, which
// supplies both blocks written below.
PuntoExe.Patterns.PXWorkWith.Helpers.DktGridParameters param = new PuntoExe.Patterns.PXWorkWith.Helpers.DktGridParameters(Instance, GridElement, GridNode);
 
			// Object variables come first, then the grid variables from param.Vars; each block is
			// followed by a line break.
			Write(writer, param.TemplateHelper.GetObjectVariables());
			Write(writer, "\r\n");
			Write(writer, param.Vars.ToKMW());
			Write(writer, "\r\n");
			Write(writer, "</Part>\r\n");

		}



		// --------------------------------------------------------------------
		// DisposeDomain
		// --------------------------------------------------------------------
		public virtual void DisposeDomain() {
		}

		static PropertyTable CreatePropertiesTable() {
			PropertyTable tempPropertyTable = new PropertyTable();

			tempPropertyTable.Properties.Add(new PropertySpec("Instance", typeof(PXWorkWithInstance), "", ""));


			tempPropertyTable.Properties.Add(new PropertySpec("GridElement", typeof(UGridElement), "", ""));


			tempPropertyTable.Properties.Add(new PropertySpec("GridNode", typeof(XmlNode), "", ""));

			return tempPropertyTable;
		}
	}
	/// <summary>
	/// Creates a template by its name, so the two template classes can be built without callers
	/// referring to their types.
	/// </summary>
	[Serializable]
	public class TemplatesClassesFactory
	{
	/// <summary>
	/// The private constructor prevents creating the factory; it is used only through its static
	/// method.
	/// </summary>
	private TemplatesClassesFactory() {}
	

// --------------------------------------------------------------------
// GetTemplateInstance
// --------------------------------------------------------------------
		public static Template GetTemplateInstance(string templateName)
		{
			// Exact, case-sensitive match against each class name; each call returns a new object
			// with a fresh property table.
			if (templateName == "SelectionVariables") { 
				return new SelectionVariables();
			} 
			else if (templateName == "GridVariables") { 
				return new GridVariables();
			} 

			// Any other name, including null or an empty string, yields null, so callers must
			// check the result before rendering.
			return null;
		}

	}
}
