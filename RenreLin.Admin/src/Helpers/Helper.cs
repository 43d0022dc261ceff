using System.Windows.Forms;
using RenreLin.Models;

namespace RenreLin.Admin.Helpers
{
    /// <summary>
    /// Opens the mapping editors for the grids of the main window and the notification form.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Edits the mapping in the simple editor, or the conditional one when it has conditions;
        /// Retry switches between them. Both work on copies: after OK with changes the mapping
        /// and its source-of-truth companions are loaded from them (a new companion joins the
        /// environment's mappings). Returns the mapping.
        /// </summary>
        public static Mapping ChangeMapping(Mapping mapping, IWin32Window owner)
        {
            Environment environment = Globals.Environment;
            Mapping sourceOfTruthMapping = environment.GetSourceOfTruthMapping(mapping.Name);
            Mapping sourceOfTruthValueMapping = environment.GetSourceOfTruthValueMapping(mapping.Name);
            var simple = new SimpleExpressionMapping(environment.SourceType, environment.TargetType, mapping, sourceOfTruthMapping, sourceOfTruthValueMapping);
            var conditional = new ConditionalExpressionMapping(environment.SourceType, environment.TargetType, mapping, sourceOfTruthMapping, sourceOfTruthValueMapping);

            bool isSimple = !mapping.HasConditions;
            DialogResult result = isSimple ? simple.ShowDialog(owner) : conditional.ShowDialog(owner);
            while (result == DialogResult.Retry)
            {
                isSimple = !isSimple;
                result = isSimple ? simple.ShowDialog(owner) : conditional.ShowDialog(owner);
            }

            if (result == DialogResult.OK && (isSimple ? simple.HasChanges : conditional.HasChanges))
            {
                mapping.Load(isSimple ? simple.Mapping : conditional.Mapping);
                LoadCompanion(environment, isSimple ? simple.SourceOfTruthMapping : conditional.SourceOfTruthMapping);
                LoadCompanion(environment, isSimple ? simple.SourceOfTruthValueMapping : conditional.SourceOfTruthValueMapping);
            }

            return mapping;
        }

        private static void LoadCompanion(Environment environment, Mapping edited)
        {
            if (edited == null)
            {
                return;
            }

            Mapping existing = environment.GetMapping(edited.Name);
            if (existing == null)
            {
                environment.Mappings.Add(edited);
            }
            else
            {
                existing.Load(edited);
            }
        }
    }
}
