/*
 * Filters a sequence of TagInfo items by a given type, yielding items with no attributes and items
 * where at least one attribute accepts that type. Create returns the input unchanged when no type
 * is given; otherwise the constructor parses the type's assembly-qualified name once, and
 * enumeration tests each item lazily through IsMemberAccepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class TagFilteringEnumerable : IEnumerable<TagInfo>
    {
        private IEnumerable sequence;
        private TypeNameInfo typeInfo;

        public static IEnumerable<TagInfo> Create
        (
            IEnumerable<TagInfo> sequence,
            Type filterType
        )
        {
            // A null filter type means no filtering, so callers get the same sequence instance
            // back rather than a wrapper.
            if (Equals(filterType, default(Type)))
                return sequence;

            return new TagFilteringEnumerable(sequence, filterType);
        }

        private TagFilteringEnumerable
        (
            IEnumerable sequence,
            Type filterType
        )
        {
            if (sequence is null)
                throw new ArgumentNullException(nameof(sequence));

            this.sequence = sequence;

            // Parsed once here so every enumeration compares against the same name parts.
            this.typeInfo = TypeExtension.GetTypeInfo(filterType.AssemblyQualifiedName).NameInfo;
        }

        public IEnumerator<TagInfo> GetEnumerator()
        {
            // Each element is cast to TagInfo, so an element of another type throws
            // InvalidCastException.
            foreach (TagInfo memberInfo in this.sequence)
            {
                // Items whose attributes are null or empty always pass; only tagged items are
                // tested.
                if (memberInfo.Attributes != null &&
                    memberInfo.Attributes.Count != default(int) &&
                    !IsMemberAccepted(memberInfo))
                    continue;

                yield return memberInfo;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() =>
            GetEnumerator();

        private bool IsMemberAccepted(TagInfo memberInfo)
        {
            if (memberInfo is null)
                throw new ArgumentNullException(nameof(memberInfo));

            // Acceptance is any-of: the first attribute passing all checks returns true, and a
            // failed check moves on to the next attribute.
            foreach (var attribute in memberInfo.Attributes)
            {
                var attr = TypeNameInfo.Parse(attribute);

                if (!string.Equals(this.typeInfo.AssemblyQualifiedName, attr.AssemblyQualifiedName,
                    StringComparison.Ordinal))
                {
                    if (!RegExLang.IsMatchCached(attr.AssemblyQualifiedName))
                        continue;

                    if (!new RegExLang(attr.AssemblyQualifiedName).IsMatch(this.typeInfo.AssemblyQualifiedName))
                        continue;
                }

                // A null namespace or qualifier on the attribute matches anything; a set one
                // requires a matching value on the filter type.
                if (attr.NamespaceName != null)
                {
                    if (this.typeInfo.NamespaceName == null)
                        continue;

                    if (!attr.NamespaceName.Equals(this.typeInfo.NamespaceName, StringComparison.Ordinal))
                        continue;
                }

                if (attr.Qualifier != null)
                {
                    if (this.typeInfo.Qualifier == null)
                        continue;

                    if (!QualifierFilter.TryParse(attr.Qualifier, out var qualifierFilter))
                        continue;

                    if (!qualifierFilter.IsMatch(this.typeInfo.Qualifier))
                        continue;
                }

                return true;
            }

            // Reached when attributes exist but none accept the type, so the item is skipped.
            return false;
        }
    }
}
