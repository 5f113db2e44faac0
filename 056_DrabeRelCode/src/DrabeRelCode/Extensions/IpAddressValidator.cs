/*
 * Checks whether strings are well-formed addresses or subnets of two kinds by splitting text on
 * separator characters and range-checking each numeric part. Each public address checker wraps a
 * private scanner in a try, so int.Parse format and overflow errors become false. The subnet
 * checks reuse the address checks for both sides of a separator and fall back to a numeric suffix
 * bounded by a maximum. All members are static and share no state.
 */
using System;

namespace DrabeRelCode.Extensions
{
     internal sealed class IpAddressValidator
     {
         /// <summary>
         /// True when either address form is accepted; the second check runs only if the first
         /// fails.
         /// </summary>
         public static bool IsValidIpAddress( string address )
         {
             bool retval = IsValidIPv4( address ) || IsValidIPv6( address );
             
             return retval;
         }

         public static bool IsValidSubnet( string subnet )
         {
             bool retval = IsValidIPv4Subnet( subnet ) || IsValidIPv6Subnet( subnet );

             return retval;
         }

         public static bool IsValidIPv4( string address )
         {
             // Parse failures in the scanner, such as a non-numeric or too-long part, end here as
             // false instead of reaching the caller.
             try {
                
                 return CheckIPv4( address );
            } catch (System.FormatException) {
            } catch (System.OverflowException) {
            }
            return false;
         }

         private static bool CheckIPv4( string address )
         {
             if (address.Length == 0)
             {
                 return false;
             }

             int countParts = 0;
             // The loop counts only a part that is followed by the separator, so the text appended
             // here decides whether the last part is counted.
             string text = address + upnrhr.qvqupl( "", 58049 );
             int startIndex = 0;
             int dotIndex;

             // The loop also stops at an empty part, where IndexOf returns startIndex, or when no
             // separator remains; the count check after the loop then rejects the text if too few
             // parts were read.
             while (startIndex < text.Length &&
                    (dotIndex = text.IndexOf( (char)upnrho.qvqupb( 90 ), startIndex )) > startIndex)
             {
                 // Reaching the limit before reading another part means there are too many parts.
                 if (countParts == upnrho.qvqupb( 10 ))
                     return false;

                 int partValue = int.Parse( text.Substring( startIndex, dotIndex - startIndex ) );

                 // int.Parse accepts a leading sign, so a part such as -5 parses and is rejected
                 // here rather than by the parser.
                 if (partValue < 0 || partValue > upnrho.qvqupb( 27 ))
                 {
                     return false;
                 }

                 startIndex = dotIndex + 1;
                 ++countParts;
             }
             return countParts == upnrho.qvqupb( 10 );
         }


         public static bool IsValidIPv4Subnet( string subnet )
         {
             int separatorIndex = subnet.IndexOf( (char)upnrho.qvqupb( 136 ) );

             // Rejects a missing separator (-1) and one at the very start (0), which would leave
             // an empty address.
             if (separatorIndex <= 0)
             {
                 return false;
             }

             string suffix = subnet.Substring( separatorIndex + 1 );

             if (!IsValidIPv4( subnet.Substring( 0, separatorIndex ) ))
             {
                 return false;
             }

             // The suffix may be a full address or else a plain number checked against a fixed
             // maximum.
             if (IsValidIPv4( suffix ))
             {
                 return true;
             }

             return IsInRange( suffix, upnrho.qvqupb( 75 ) );
         }

         public static bool IsValidIPv6Subnet( string subnet )
         {
             int separatorIndex = subnet.IndexOf( (char)upnrho.qvqupb( 136 ) );

             if (separatorIndex <= 0)
             {
                 return false;
             }

             if (!IsValidIPv6( subnet.Substring( 0, separatorIndex ) ))
             {
                 return false;
             }

             string suffix = subnet.Substring( separatorIndex + 1 );

             if (IsValidIPv6( suffix ))
             {
                 return true;
             }

             return IsInRange( suffix, upnrho.qvqupb( 51 ) );
         }


         /// <summary>
         /// Returns true only for an integer from 0 through maximum inclusive; for example, abc
         /// throws FormatException and a twenty-digit number throws OverflowException, and both
         /// give false.
         /// </summary>
         private static bool IsInRange( string value, int maximum )
         {
            try {
                int current = int.Parse( value );
                return current >= 0 && current <= maximum;
            }catch (System.FormatException) {
           } catch (System.OverflowException) {
           }
           return false;
     }

         public static bool IsValidIPv6( string address )
         {
             try {
                 return CheckIPv6( address );
            } catch (System.FormatException) {
            } catch (System.OverflowException) {
            }
            return false;
         }

         private static bool CheckIPv6( string address )
         {
             if (address.Length == 0)
             {
                 return false;
             }

             int numberOfBlocks = 0;
             string text = address + upnrhr.qvqupl( "", 63004 );
             bool hadEmptyBlock = false;
             int startIndex = 0;
             int colonIndex;

             // Unlike the first scanner, >= lets an empty block through, so adjacent separators
             // are seen as empty blocks instead of ending the loop.
             while (startIndex < text.Length &&
                    (colonIndex = text.IndexOf( (char)upnrho.qvqupb( 155 ), startIndex )) >= startIndex)
             {
                 if (numberOfBlocks == upnrho.qvqupb( 4 ))
                     return false;

                 if (startIndex != colonIndex)
                 {
                     string block = text.Substring( startIndex, colonIndex - startIndex );
                     bool isEmbeddedIPv4 = false;

                     // A block that contains the first scanner's separator after its first
                     // character must pass that address check, and it counts as an extra block
                     // only when it is the last one; otherwise it is parsed as a number with the
                     // styles below.
                     if (block.IndexOf( (char)upnrho.qvqupb( 90 ) ) > 0)
                     {
                         if (!IsValidIPv4( block ))
                         {
                             return false;
                         }
                         isEmbeddedIPv4 = colonIndex == text.Length - 1;
                     }

                     if (isEmbeddedIPv4)
                     {
                         // Together with the increment at the end of the loop, an embedded block
                         // adds two to the count.
                         ++numberOfBlocks;
                     }
                     else
                     {
                         int blockValue = int.Parse( block,
                                  (System.Globalization.NumberStyles)upnrho.qvqupb( 53 ) );

                         if (blockValue < 0 || blockValue > upnrho.qvqupb( 247 ))
                         {
                             return false;
                         }
                     }
                 } else
                 {
                     // A second empty block is allowed only right after the first character or at
                     // the end, so a run of separators at either edge passes while two separate
                     // empty runs inside the text fail.
                     if (colonIndex != 1 &&
                         colonIndex != text.Length - 1 &&
                         hadEmptyBlock)
                     {
                         return false;
                     }
                     hadEmptyBlock = true;
                 }

                 startIndex = colonIndex + 1;
                 ++ numberOfBlocks;
             }
             // Text with an empty block passes without reaching the full block count.
             return numberOfBlocks == upnrho.qvqupb( 4 ) || hadEmptyBlock;
         }

    }
}
