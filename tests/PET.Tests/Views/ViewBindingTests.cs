/*
 * Pairs each view's XAML file with its view-model type from PET.dll's metadata. It scans each
 * opening tag with regular expressions, checks that each Binding path names a public property, and
 * checks that two-way bindings on editable controls target a settable property. The XAML is read
 * from the source tree under Root.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace PET.Tests.Views
{
    /// <summary>
    /// Every binding of an engineering view names a public property of the view model that MainForm gives the view,
    /// and a binding that writes back names a property that can be set. Read from PET.dll's metadata, since WPF
    /// cannot run here.
    /// </summary>
    public class ViewBindingTests
    {
        private static readonly string Root = PetAssembly.Root;

        private static Type ViewModel(string name)
        {
            // throwOnError is true, so a misspelt view-model name fails the test instead of
            // returning null.
            return PetAssembly.Load().GetType("PET.EngineeringViewModels.ViewModels." + name, true);
        }

        [Theory]
        [InlineData("Fenvario", "FenvarioViewModel")]
        [InlineData("WeightAndVolume", "WeightAndVolumeViewModel")]
        [InlineData("StabilityRpf109", "StabilityRPF109ViewModel")]
        [InlineData("CathodicProtection", "CathodicProtectionViewModel")]
        [InlineData("Expansion", "ExpansionViewModel")]
        [InlineData("FreeSpan", "FreeSpanViewModel")]
        [InlineData("UpheavalBuckling", "UpheavalBucklingViewModel")]
        [InlineData("frm_ReelPacking", "ReelPackingViewModel")]
        [InlineData("ReelPipeStraining", "ReelPipeStrainingViewModel")]
        [InlineData("SLay", "SLayViewModel")]
        [InlineData("frm_JLay", "JLayViewModel")]
        [InlineData("BuckleArrestors", "BuckleArrestorsViewModel")]
        public void EveryBindingNamesAPropertyOfTheViewModel(string view, string viewModel)
        {
            var type = ViewModel(viewModel);
            string xaml = File.ReadAllText(Path.Combine(Root, "005_PET", "src", "EngineeringViewModels", "Views", view + ".xaml"));
            // Used only to make sure the file has at least one binding; the checks below use their
            // own patterns.
            var bindings = Regex.Matches(xaml, @"<(\w+)[^<>]*?\s(\w+)=""\{Binding (\w+)([^}]*)\}""[^<>]*?/?>").ToList();
            Assert.NotEmpty(bindings);

            // Matches every opening or self-closing tag; group 1 is the element name used to
            // decide write-back.
            foreach (Match element in Regex.Matches(xaml, @"<(\w+)\s[^<>]*>"))
            {
                // Group 2 stops at the first non-word character, so only the first segment of a
                // dotted path is checked, and group 3 holds the rest, such as ", Mode=OneWay".
                foreach (Match binding in Regex.Matches(element.Value, @"(\w+)=""\{Binding (\w+)([^}]*)\}"""))
                {
                    string control = element.Groups[1].Value, attribute = binding.Groups[1].Value, path = binding.Groups[2].Value;
                    var property = type.GetProperty(path);
                    Assert.True(property != null, $"{view}: {attribute}=\"{{Binding {path}}}\" names no property of {viewModel}");
                    // True for TextBox.Text, CheckBox.IsChecked, ComboBox.SelectedItem or
                    // SelectedIndex, unless the binding text contains Mode=OneWay.
                    bool writesBack = (control, attribute) is ("TextBox", "Text") or ("CheckBox", "IsChecked") or ("ComboBox", "SelectedItem")
                        or ("ComboBox", "SelectedIndex") && !binding.Groups[3].Value.Contains("Mode=OneWay");
                    Assert.False(writesBack && property.GetSetMethod() == null, $"{view}: {path} cannot be set, so its binding must be OneWay");
                }
            }
        }
    }
}
