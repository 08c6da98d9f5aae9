// ------------------------------------------------------------------------
// A plain stand-in for the GeneXus SDK (the host's Artech.* namespaces):
// not GeneXus, only what the PXWorkWith templates use, so that they build
// and run outside the GeneXus IDE.
// ------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Artech.Architecture.Common.Objects;

namespace Artech.TemplateEngine
{
// ------------------------------------------------------------------------
// Template class: the base of compiled templates
// ------------------------------------------------------------------------
	public class Template
	{
		protected TextWriter Response;
		protected bool m_NewLinePending;

		public int IndentLevel { get; set; }

		// --------------------------------------------------------------------
		// Write
		// --------------------------------------------------------------------
		public void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}

		// --------------------------------------------------------------------
		// SetProperty
		// --------------------------------------------------------------------
		public void SetProperty(string name, object value)
		{
			((ITemplateInterface)this).PropertiesObject[name] = value;
		}

		// --------------------------------------------------------------------
		// Render
		// --------------------------------------------------------------------
		public void Render(TextWriter writer, ref bool newLinePending)
		{
			Response = writer;
			((ITemplateInterface)this).RenderCode(writer);
		}
	}

// ------------------------------------------------------------------------
// Template interfaces
// ------------------------------------------------------------------------
	public interface ITemplateInterface
	{
		void RenderCode(TextWriter writer);
		PropertyTable PropertiesObject { get; set; }
		void CreateEmptyPropertiesTable();
		void DisposeDomain();
	}

	public interface ITemplateInfoInterface
	{
		string DirectoryName { get; set; }
		string LanguageString { get; set; }
		string Description { get; set; }
		string TargetLanguage { get; set; }
	}

	public interface IMainTemplateInterface
	{
		bool IsMainTemplate { get; }
	}

// ------------------------------------------------------------------------
// PropertyTable class: a template's property values by name
// ------------------------------------------------------------------------
	public class PropertyTable
	{
		private Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public List<PropertySpec> Properties = new List<PropertySpec>();

		public object this[string name]
		{
			get { return m_Values.GetValueOrDefault(name); }
			set { m_Values[name] = value; }
		}
	}

// ------------------------------------------------------------------------
// PropertySpec class
// ------------------------------------------------------------------------
	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
		}
	}
}

namespace Artech.Architecture.Common.Objects
{
// ------------------------------------------------------------------------
// KBModel class: holds each pattern's settings XML by pattern name
// ------------------------------------------------------------------------
	public class KBModel
	{
		public Dictionary<string, string> PatternSettings = new Dictionary<string, string>();
	}

	public class KBObject
	{
		public KBModel Model { get; set; }
	}

	public class KBObjectPart
	{
	}
}

namespace Artech.Packages.Patterns.Objects
{
// ------------------------------------------------------------------------
// PatternInstance class: a KBObject holding the instance's XML
// ------------------------------------------------------------------------
	public class PatternInstance : KBObject
	{
		public PatternInstancePart PatternPart { get; set; }
	}

	public class PatternInstancePart : KBObjectPart
	{
		public string Xml { get; set; }

		// --------------------------------------------------------------------
		// ToXmlDocument: a copy of the instance's XML
		// --------------------------------------------------------------------
		public XmlDocument ToXmlDocument()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Xml);
			return doc;
		}
	}

	public class PatternInstanceElement
	{
		public string InternalPath { get; set; }
	}
}

namespace Artech.Genexus.Common
{
	public static class PartType
	{
		public static readonly Guid Variables = new Guid("e4c4ade7-53f0-4a56-bdfd-843735b66f47");
	}
}

// ------------------------------------------------------------------------
// The SDK namespaces the template imports and takes nothing from: a
// namespace reaches another assembly only with a type in it, so each holds
// an empty internal one.
// ------------------------------------------------------------------------
namespace Artech.Helper { internal class NamespaceMarker { } }
namespace Artech.Genexus.Common.Parts { internal class NamespaceMarker { } }
namespace Artech.Architecture.Common.Services { internal class NamespaceMarker { } }
namespace Artech.Architecture.Common.Descriptors { internal class NamespaceMarker { } }
namespace Artech.Architecture.Common.Properties { internal class NamespaceMarker { } }
namespace Artech.Common.Properties { internal class NamespaceMarker { } }
namespace Artech.Packages.Patterns.Expressions { internal class NamespaceMarker { } }
namespace Artech.Packages.Patterns.Forms { internal class NamespaceMarker { } }
