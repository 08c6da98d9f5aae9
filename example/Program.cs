// ------------------------------------------------------------------------
// Does the host's part, as the GeneXus IDE would, on the SDK stand-in:
// gets a template from the factory by its name, sets its properties for an
// instance, an element and the model's settings, and renders it.
// Usage: example <template> <instance.xml> <settings.xml> <element XPath>
// ------------------------------------------------------------------------
using System;
using System.IO;
using Artech.Architecture.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

// ------------------------------------------------------------------------
// Program class
// ------------------------------------------------------------------------
public class Program
{
	// --------------------------------------------------------------------
	// Main
	// --------------------------------------------------------------------
	static int Main(string[] args)
	{
		// The factory gives null for a name it does not know ("Selection" in the tests); that is
		// reported on stderr and the exit code is 1.
		Template template = TemplatesClassesFactory.GetTemplateInstance(args[0]);
		if (template == null)
		{
			Console.Error.WriteLine("Unknown template: " + args[0]);
			return 1;
		}
		// Both files go in as plain text and are not parsed here.
		Render(template, File.ReadAllText(args[1]), File.ReadAllText(args[2]), args[3], Console.Out);
		return 0;
	}

	// --------------------------------------------------------------------
	// Render: sets the template's properties for the instance, its element
	// and the model's settings, and renders it to the writer
	// --------------------------------------------------------------------
	public static void Render(Template template, string instanceXml, string settingsXml, string elementPath, TextWriter writer)
	{
		KBModel model = new KBModel();
		// PXWorkWithSettings.Get reads the settings under exactly this key, so any other key makes
		// that lookup throw.
		model.PatternSettings["PXWorkWith"] = settingsXml;
		// The instance and the "Object" property share one model, so the settings can be found
		// from either.
		PatternInstance instance = new PatternInstance { Model = model, PatternPart = new PatternInstancePart { Xml = instanceXml } };
		template.SetProperty("Object", new KBObject { Model = model });
		template.SetProperty("Part", new KBObjectPart());
		template.SetProperty("Instance", instance);
		template.SetProperty("Element", new PatternInstanceElement { InternalPath = elementPath });
		bool newLinePending = false;
		template.Render(writer, ref newLinePending);
	}
}
