using System.Linq;
using System.Reflection;
using PowerView2.Controls.PQS;
using PowerView2.Elements.PQS.Setup;
using Xunit;

namespace Tests.Controls
{
    public class PQSSetupSelectorTests
    {
        [Fact]
        public void TemplateSelectsTheFileSetupGroupsByIdentifier()
        {
            PQSSetup fileSetup = new PQSSetup();
            PQSSetup template = new PQSSetup();
            foreach (int id in new[] { 1, 2, 3 }) fileSetup.Groups.Add(new PQSSetupGroup(id));
            foreach (int id in new[] { 3, 1, 9 }) template.Groups.Add(new PQSSetupGroup(id) { Selected = id != 1 });

            using (PQSSetupSelector selector = new PQSSetupSelector())
            {
                // As SetFile does with the setup read from the file.
                typeof(PQSSetupSelector).GetMethod("SetWholeSetup", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(selector, new object[] { fileSetup });
                selector.SetTemplate(template);

                // Group 3 is selected in the template, 1 is not, 2 is missing from it and 9 is not in the file.
                Assert.Equal(new[] { false, false, true }, selector.Setup.Groups.Select(g => g.Selected).ToArray());
            }
        }
    }
}
