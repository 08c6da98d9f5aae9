/*
 * Renders the SelectionVariables template through Program.Render with a fixed instance and chosen
 * settings. The tests check the whole output text, that settings from one render don't carry into
 * the next, and which class the factory returns for each name.
 */
using System.IO;
using Artech.TemplateEngine;
using Xunit;

// ------------------------------------------------------------------------
// SelectionVariablesTests class: the templates as the example's host joins them
// ------------------------------------------------------------------------
public class SelectionVariablesTests
{
	/// <summary>
	/// One attribute, one variable and one filter: CustomerId is never emitted, since only
	/// variables under attributes become definitions.
	/// </summary>
	const string InstanceXml = "<Instance><selection><attributes><attribute name=\"CustomerId\"/><variable name=\"Balance\" type=\"Numeric\" length=\"10\"/></attributes><filters><filter attribute=\"CustomerName\"/></filters></selection></Instance>";

	// --------------------------------------------------------------------
	// Render
	// --------------------------------------------------------------------
	static string Render(string settingsXml)
	{
		// A new writer per call keeps one render's output apart from another's.
		StringWriter writer = new StringWriter();
		Program.Render(TemplatesClassesFactory.GetTemplateInstance("SelectionVariables"), InstanceXml, settingsXml, "/Instance/selection", writer);
		return writer.ToString();
	}

	[Fact]
	public void RendersTheVariablesPart()
	{
		// Update has InGrid true and Display false, so only Update becomes an action variable,
		// typed bas:Bitmap.
		string part = Render("<PXWorkWithSettings><General ImageType=\"Bitmap\"/><StandardActions><Update InGrid=\"true\"/><Display InGrid=\"false\"/></StandardActions></PXWorkWithSettings>");
		// Order is filters, then declared variables, then grid actions; the Part type equals
		// PartType.Variables.
		Assert.Equal("\r\n\r\n<Part type=\"e4c4ade7-53f0-4a56-bdfd-843735b66f47\">\r\n"
			+ "<Variable Name=\"CustomerName\"><Properties><Property><Name>idBasedOn</Name><Value>Attribute:CustomerName</Value></Property></Properties></Variable>\r\n"
			+ "<Variable Name=\"Balance\"><Properties><Property><Name>idATTCUSTOMTYPE</Name><Value>bas:Numeric</Value></Property><Property><Name>Length</Name><Value>10</Value></Property></Properties></Variable>\r\n"
			+ "<Variable Name=\"Update\"><Properties><Property><Name>idATTCUSTOMTYPE</Name><Value>bas:Bitmap</Value></Property></Properties></Variable>\r\n"
			+ "</Part>\r\n", part);
	}

	[Fact]
	public void EachRenderReloadsTheSettings()
	{
		Render("<PXWorkWithSettings><General ImageType=\"Bitmap\"/><StandardActions><Update InGrid=\"true\"/></StandardActions></PXWorkWithSettings>");
		// The second settings turn Update off, add Delete and switch the image type to Icon; stale
		// static lists would still show Update.
		string part = Render("<PXWorkWithSettings><General ImageType=\"Icon\"/><StandardActions><Update InGrid=\"false\"/><Delete InGrid=\"true\"/></StandardActions></PXWorkWithSettings>");
		Assert.DoesNotContain("\"Update\"", part);
		Assert.Contains("<Variable Name=\"Delete\"><Properties><Property><Name>idATTCUSTOMTYPE</Name><Value>bas:Icon</Value>", part);
	}

	[Fact]
	public void FactoryGivesEachTemplateByName()
	{
		Assert.IsType<SelectionVariables>(TemplatesClassesFactory.GetTemplateInstance("SelectionVariables"));
		Assert.IsType<GridVariables>(TemplatesClassesFactory.GetTemplateInstance("GridVariables"));
		// A name with no template gives null, the case Main reports as unknown.
		Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Selection"));
	}
}
