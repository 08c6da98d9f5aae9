/*
 * Wraps a pattern instance and reaches the pattern's settings through its KB model. Load wraps a
 * PatternInstance, and Model passes its KBModel on. PXWorkWithSettings.Get takes that model's
 * "PXWorkWith" settings text, and ToXmlDocument parses it into a new document on each call.
 * GetElement builds its result from the type argument alone.
 */
using System;
using System.Xml;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;

namespace PuntoExe.Patterns.PXWorkWith
{
// ------------------------------------------------------------------------
// PXWorkWithInstance class: a PXWorkWith pattern instance
// ------------------------------------------------------------------------
	public class PXWorkWithInstance
	{
		/// <summary>
		/// Set only by Load; every member reads through it.
		/// </summary>
		private PatternInstance m_Instance;

		// --------------------------------------------------------------------
		// Load
		// --------------------------------------------------------------------
		public static PXWorkWithInstance Load(PatternInstance instance)
		{
			return new PXWorkWithInstance { m_Instance = instance };
		}

		// --------------------------------------------------------------------
		// Model
		// --------------------------------------------------------------------
		public KBModel Model {
			get {
				// Throws if Load was given null.
				return m_Instance.Model;
			}
		}

		// --------------------------------------------------------------------
		// GetElement: the typed element for the element
		// --------------------------------------------------------------------
		public T GetElement<T>(PatternInstanceElement element) where T : UGridElement, new()
		{
			// A new T on each call, whatever element is passed; the new() constraint is what
			// allows it.
			return new T();
		}
	}

// ------------------------------------------------------------------------
// UGridElement class: an instance element that shows a grid
// ------------------------------------------------------------------------
	public class UGridElement
	{
	}

	/// <summary>
	/// Adds no members to UGridElement.
	/// </summary>
	public class SelectionElement : UGridElement
	{
	}

// ------------------------------------------------------------------------
// PXWorkWithSettings class: the pattern's settings in a KB model
// ------------------------------------------------------------------------
	public class PXWorkWithSettings
	{
		/// <summary>
		/// Raw settings text, not parsed until ToXmlDocument.
		/// </summary>
		private string m_Xml;

		// --------------------------------------------------------------------
		// Get
		// --------------------------------------------------------------------
		public static PXWorkWithSettings Get(KBModel model)
		{
			// The dictionary indexer throws KeyNotFoundException when the model has no
			// "PXWorkWith" entry.
			return new PXWorkWithSettings { m_Xml = model.PatternSettings["PXWorkWith"] };
		}

		// --------------------------------------------------------------------
		// ToXmlDocument
		// --------------------------------------------------------------------
		public XmlDocument ToXmlDocument()
		{
			XmlDocument doc = new XmlDocument();
			// LoadXml throws XmlException on malformed text; each call yields a separate document,
			// so edits to one don't reach later ones.
			doc.LoadXml(m_Xml);
			return doc;
		}
	}
}
