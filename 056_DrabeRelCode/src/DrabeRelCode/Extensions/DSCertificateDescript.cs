/*
 * Wraps a pair of shyexy values built from two strings and converts them to and from a shyewe
 * sequence. The private constructor reads the pair out of a sequence whose rdqlck must equal
 * shyhmb.dpdmfl(9). ymsfew writes the same pair back into an array of that length, so both must
 * keep using the same two index calls.
 */
namespace DrabeRelCode.Extensions
{
      internal sealed class DSCertificateDescript : shyevv
      {
            public DSCertificateDescript(string first, string second)
            {
                  firstValue = new shyexy(first);
                  secondValue = new shyexy(second);
            }

            private DSCertificateDescript(shyewe sequence)
            {
                  // Any other rdqlck is rejected with ArgumentException before an element is read,
                  // so the indexing below never sees a sequence of the wrong size.
                  if (sequence.rdqlck != shyhmb.dpdmfl(9)) throw new System.ArgumentException(shyhme.dpdmfv("҉ী‌", 59781), shyhme.dpdmfv("รඋฒ㛍樜樜㢯炢봯牕䷳湋倚Ⱝ潾ᷳ潉弒඀", 62689));
                  firstValue = shyexy.stvfqe(sequence[shyhmb.dpdmfl(3)]);
                  secondValue = shyexy.stvfqe(sequence[shyhmb.dpdmfl(2)]);
            }

            public static DSCertificateDescript FromObject(object obj)
            {
                  // An existing instance is returned as is, any other non-null object is parsed
                  // through shyewe.glhovk, and null gives null.
                  DSCertificateDescript description = obj as DSCertificateDescript;
                  if (description != null)
                  {
                        return description;
                  }
                  if (obj != null)
                  {
                        return new DSCertificateDescript(shyewe.glhovk(obj));
                  }
                  return null;
            }

            public string GetFirstValue()
            {
                  return firstValue.xjhxwz();
            }

            public string GetSecondValue()
            {
                  return secondValue.xjhxwz();
            }

            public override shyewa ymsfew()
            {
                  shyevv[] vector = new shyevv[shyhmb.dpdmfl(9)];
                  vector[shyhmb.dpdmfl(3)] = firstValue;
                  vector[shyhmb.dpdmfl(2)] = secondValue;
                  return (new shyexz(vector));
            }

            private shyexy firstValue;
            private shyexy secondValue;
      }
}
