/*
 * Provides a localization editor with validation turned on, where each language field (German,
 * English, French and Italian) is given the existing names in that language. CreateValidations
 * builds one validation per language from a selector expression and the matching name list. It
 * stores each result in ValidationDe, ValidationEn, ValidationFr or ValidationIt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common
{
    public class LocalizeViewModelWithUniqueness : LocalizeViewModel
    {
        private readonly IReadOnlyList<LocalizedString> _existingNames;

        public LocalizeViewModelWithUniqueness(IReadOnlyList<LocalizedString> existingNames)
        {
            _existingNames = existingNames;
        }

        protected override void CreateValidations()
        {
            Expression<Func<LocalizedString, string>> lDe = x => x.De;
            List<string> names = new();
            // Each language gets a fresh list holding a copy of that language's names, taken when
            // CreateValidations runs; a null existingNames makes Select throw
            // ArgumentNullException here.
            names.AddRange(_existingNames.Select(x => x.De));
            ValidationDe = CreateValidationViewModel(lDe, names);

            Expression<Func<LocalizedString, string>> lEn = x => x.En;
            List<string> lennames = new();
            lennames.AddRange(_existingNames.Select(x => x.En));
            ValidationEn = CreateValidationViewModel(lEn, lennames);

            Expression<Func<LocalizedString, string>> lFr = x => x.Fr;
            List<string> frnames = new();
            frnames.AddRange(_existingNames.Select(x => x.Fr));
            ValidationFr = CreateValidationViewModel(lFr, frnames);

            Expression<Func<LocalizedString, string>> lIt = x => x.It;
            List<string> itnames = new();
            itnames.AddRange(_existingNames.Select(x => x.It));
            ValidationIt = CreateValidationViewModel(lIt, itnames);
        }

        public override bool WithValidation => true;
    }
}
