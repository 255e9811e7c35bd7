/*
 * Checks how GlobalizedObject and CBaseSettings turn properties into localized display names and
 * descriptions for a property grid. Sample mixes a class-level table that does not exist, a
 * per-property table and an unattributed property. Untitled is a settings node with no resource
 * for its name.
 */
using System;
using System.ComponentModel;
using P6LibDLL;
using Xunit;

namespace P6LibDLL.Tests
{
    [GlobalizedProperty(Table = "P6LibDLL.Tests.NoSuchTable")]
    public class Sample : GlobalizedObject
    {
        [GlobalizedProperty("SupportedModulesList", Description = "Enabled")]
        public string Keyed { get; set; }
        [GlobalizedProperty("Title", Table = "P6LibDLL.Tests.SampleStrings")]
        public string Titled { get; set; }
        public int Plain { get; set; }
    }

    public class Untitled : CBaseSettings
    {
        public Untitled()
        {
            m_Name = "Untitled";
        }
    }

    public class GlobalizedTests
    {
        /// <summary>
        /// Applies the same Browsable filter a property grid uses, so hidden members are absent
        /// from the result.
        /// </summary>
        private static PropertyDescriptorCollection Grid(object component)
        {
            return TypeDescriptor.GetProperties(component, new Attribute[] { BrowsableAttribute.Yes });
        }

        [Fact]
        public void PropertyGridShowsLocalizedNames()
        {
            PropertyDescriptorCollection properties = Grid(new CMSProjectDriverSettings());
            Assert.Equal(5, properties.Count);
            Assert.Equal("Right-to-left printing", properties["RTLPrint"].DisplayName);
            Assert.Equal("Prints pages from right to left.", properties["RTLPrint"].Description);
            Assert.Equal("Supported modules", properties["SupportedModulesList"].DisplayName);
            Assert.Null(properties["NodeTitle"]);
        }

        [Fact]
        public void LookupOrder()
        {
            // The class-qualified key in GlobalStrings, for a property declared by COfficeDriverSettings.
            Assert.Equal("Always use the Hijri calendar", Grid(new COutlookDriverSettings())["AlwaysUseHijriCalendar"].DisplayName);

            PropertyDescriptorCollection properties = Grid(new Sample());
            // The attribute's Name and Description are the keys, looked up in GlobalStrings when the table is missing.
            Assert.Equal("Supported modules", properties["Keyed"].DisplayName);
            Assert.Equal("Enabled", properties["Keyed"].Description);
            // The property-level Table overrides the class-level one, so the key Title resolves in
            // SampleStrings.
            Assert.Equal("Sample title", properties["Titled"].DisplayName);
            // With no attribute, the property name stands as its display name and the description
            // is empty.
            Assert.Equal("Plain", properties["Plain"].DisplayName);
            Assert.Equal("", properties["Plain"].Description);
        }

        [Fact]
        public void NodeTitles()
        {
            Assert.Equal("MS Project", new CMSProjectDriverSettings().NodeTitle);
            Assert.Equal("Office", new COfficeDriverSettings().NodeTitle);
            // No resource exists for the key Untitled, as the null below shows, so NodeTitle falls
            // back to the m_Name set in the constructor.
            Assert.Equal("Untitled", new Untitled().NodeTitle);
            CP6ResourceManager strings = new CP6ResourceManager();
            // The key is spelled OutLookDriverSettings, unlike the class name, and GetString
            // returns null rather than throwing for a missing key.
            Assert.Equal("Outlook", strings.GetString("OutLookDriverSettings"));
            Assert.Null(strings.GetString("Untitled"));
        }
    }
}
