/*
 * Two chains of static classes pass a ulong seed, a text and a pssbop target from link to link. In
 * the Check chain, each link up to GuardCheck11 reduces the seed by a table modulus, may XOR it,
 * hashes a formatted form of it, and either returns early with a message or forwards the changed
 * seed. GuardCheck12 adds the current millisecond, keeps a static tripped flag, and otherwise lets
 * pssbyg.jgtxmi supply the result. The Step chain, entered through GuardStart.Start, works the
 * same way but returns nothing, and ends in pssbwf.udonwz. Every constant and format string comes
 * from psscfa.kwbmit and psscez.kwbmiq.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions{
/// <summary>
/// Entry link of the Check chain: a caller gets either this link's early result or the result that
/// comes back from the links after it.
/// </summary>
internal static class GuardCheck01{
/// <summary>
/// Each modulus is read as an int, widened to long and then to ulong, so a negative table value
/// becomes a very large divisor and a zero value throws DivideByZeroException. Only a reduced seed
/// below the second entry reaches the hash test. The XOR changes the seed that later links receive.
/// The test counts the characters of the hash's decimal text plus a suffix: a hash of -12345 gives
/// six characters before the suffix. String hashes are randomized per process on .NET Core, so the
/// branch taken can differ between runs.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(772);if(seed<(ulong)(long)psscfa.kwbmit(773)){if(seed%(ulong)(long)psscfa.kwbmit(774) < (ulong)(long)psscfa.kwbmit(33)){seed^=(ulong)psscfa.kwbmit(775);}var hash = (seed%(ulong)(long)psscfa.kwbmit(776)).ToString(psscez.kwbmiq(13954)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(14009)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(14002),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck02.Check(seed,text,target,out message);}}
/// <summary>
/// Second link, with the same shape but its own table indices; it receives the seed as GuardCheck01
/// left it.
/// </summary>
internal static class GuardCheck02{
/// <summary>
/// An incoming seed already lies below the previous link's modulus unless that link XORed it, so
/// reducing again changes it only when this modulus is smaller: 40 mod 100 stays 40, while 40 mod
/// 30 becomes 10.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(777);if(seed<(ulong)(long)psscfa.kwbmit(778)){if(seed%(ulong)(long)psscfa.kwbmit(779) < (ulong)(long)psscfa.kwbmit(72)){seed^=(ulong)psscfa.kwbmit(533);}var hash = (seed%(ulong)(long)psscfa.kwbmit(780)).ToString(psscez.kwbmiq(13986)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13918)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(13901),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck03.Check(seed,text,target,out message);}}
internal static class GuardCheck03{
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(781);if(seed<(ulong)(long)psscfa.kwbmit(782)){if(seed%(ulong)(long)psscfa.kwbmit(783) < (ulong)(long)psscfa.kwbmit(19)){seed^=(ulong)psscfa.kwbmit(784);}var hash = (seed%(ulong)(long)psscfa.kwbmit(785)).ToString(psscez.kwbmiq(13943)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13939)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(13923),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck04.Check(seed,text,target,out message);}}
internal static class GuardCheck04{
/// <summary>
/// On the early path the message is built from the seed after any XOR, so the caller sees the value
/// as this link left it and not the value it received.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(786);if(seed<(ulong)(long)psscfa.kwbmit(787)){if(seed%(ulong)(long)psscfa.kwbmit(788) < (ulong)(long)psscfa.kwbmit(64)){seed^=(ulong)psscfa.kwbmit(789);}var hash = (seed%(ulong)(long)psscfa.kwbmit(101)).ToString(psscez.kwbmiq(13835)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13831)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(13824),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck05.Check(seed,text,target,out message);}}
internal static class GuardCheck05{
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(790);if(seed<(ulong)(long)psscfa.kwbmit(791)){if(seed%(ulong)(long)psscfa.kwbmit(549) < (ulong)(long)psscfa.kwbmit(72)){seed^=(ulong)psscfa.kwbmit(792);}var hash = (seed%(ulong)(long)psscfa.kwbmit(560)).ToString(psscez.kwbmiq(13871)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13862)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(14301),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck06.Check(seed,text,target,out message);}}
internal static class GuardCheck06{
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(793);if(seed<(ulong)(long)psscfa.kwbmit(794)){if(seed%(ulong)(long)psscfa.kwbmit(795) < (ulong)(long)psscfa.kwbmit(71)){seed^=(ulong)psscfa.kwbmit(796);}var hash = (seed%(ulong)(long)psscfa.kwbmit(797)).ToString(psscez.kwbmiq(14275)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(14331)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(14322),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck07.Check(seed,text,target,out message);}}
internal static class GuardCheck07{
/// <summary>
/// If the XOR runs, the seed passed on can be larger than this link's modulus, and only the next
/// link's own reduction brings it back into range.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(798);if(seed<(ulong)(long)psscfa.kwbmit(799)){if(seed%(ulong)(long)psscfa.kwbmit(800) < (ulong)(long)psscfa.kwbmit(2)){seed^=(ulong)psscfa.kwbmit(801);}var hash = (seed%(ulong)(long)psscfa.kwbmit(802)).ToString(psscez.kwbmiq(14233)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(14229)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(14220),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck08.Check(seed,text,target,out message);}}
internal static class GuardCheck08{
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(803);if(seed<(ulong)(long)psscfa.kwbmit(804)){if(seed%(ulong)(long)psscfa.kwbmit(805) < (ulong)(long)psscfa.kwbmit(4)){seed^=(ulong)psscfa.kwbmit(806);}var hash = (seed%(ulong)(long)psscfa.kwbmit(30)).ToString(psscez.kwbmiq(14246)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(14161)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(14152),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck09.Check(seed,text,target,out message);}}
internal static class GuardCheck09{
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(807);if(seed<(ulong)(long)psscfa.kwbmit(808)){if(seed%(ulong)(long)psscfa.kwbmit(809) < (ulong)(long)psscfa.kwbmit(3)){seed^=(ulong)psscfa.kwbmit(810);}var hash = (seed%(ulong)(long)psscfa.kwbmit(491)).ToString(psscez.kwbmiq(14180)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(14095)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(14085),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck10.Check(seed,text,target,out message);}}
internal static class GuardCheck10{
/// <summary>
/// The out message is assigned on every path: here on the early return, and otherwise by the next
/// link that returns.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(811);if(seed<(ulong)(long)psscfa.kwbmit(812)){if(seed%(ulong)(long)psscfa.kwbmit(368) < (ulong)(long)psscfa.kwbmit(2)){seed^=(ulong)psscfa.kwbmit(813);}var hash = (seed%(ulong)(long)psscfa.kwbmit(373)).ToString(psscez.kwbmiq(14114)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13513)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(13550),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck11.Check(seed,text,target,out message);}}
internal static class GuardCheck11{
/// <summary>
/// Last of the uniform links; it forwards to GuardCheck12, which is the only link that holds state
/// and calls outside the chain.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed%=(ulong)(long)psscfa.kwbmit(814);if(seed<(ulong)(long)psscfa.kwbmit(815)){if(seed%(ulong)(long)psscfa.kwbmit(816) < (ulong)(long)psscfa.kwbmit(3)){seed^=(ulong)psscfa.kwbmit(817);}var hash = (seed%(ulong)(long)psscfa.kwbmit(26)).ToString(psscez.kwbmiq(13448)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13444)).ToArray().Count() < psscfa.kwbmit(4)){message = string.Format(psscez.kwbmiq(13483),seed);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(1) != 0;}}return GuardCheck12.Check(seed,text,target,out message);}}
internal static class GuardCheck12{
/// <summary>
/// A plain static field, shared by all calls in the process. Nothing in this code resets it, so
/// once it is true every later call takes the tripped branch.
/// </summary>
internal static bool tripped;
/// <summary>
/// The seed is not reduced here. DateTime.Now.Millisecond adds 0 to 999, so the same input can give
/// different values on different calls, and ulong addition wraps in the default unchecked context:
/// a seed of 5 at millisecond 250 becomes 255. tripped is only computed while it is false. It
/// becomes true when the seed's default text followed by the formatted text and target equals the
/// seed rendered with another format. When tripped, the result comes from the target-based message
/// and kwbmit(0)!=0, and pssbyg.jgtxmi is never called.
/// </summary>
internal static bool Check(ulong seed,string text,pssbop target,out string message){seed += (ulong)DateTime.Now.Millisecond;var combined = seed.ToString() + string.Format(psscez.kwbmiq(13400), text, target);if(!tripped){tripped = combined == seed.ToString(psscez.kwbmiq(13427));}if (tripped){message = string.Format(psscez.kwbmiq(13423),target);message.Substring(psscfa.kwbmit(1),message.Length - psscfa.kwbmit(0));return psscfa.kwbmit(0) != 0;}return pssbyg.jgtxmi(text,target,out message);}}
/// <summary>
/// Entry point of the Step chain; it returns nothing, so callers learn nothing about which step
/// stopped.
/// </summary>
internal static class GuardStart{
/// <summary>
/// The starting seed comes from the table and not from the caller, so the value entering
/// GuardStep01 is the same on every call, and only text and target vary.
/// </summary>
public static void Start(string text,pssbop target){var seed = (ulong)psscfa.kwbmit(818);GuardStep01.Step(seed,text,target);}}
internal static class GuardStep01{
/// <summary>
/// Unlike a Check link, an early stop here returns nothing and skips every later step, including
/// the final pssbwf.udonwz call. A zero modulus throws here, as it does in the Check chain.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(819);if(seed<(ulong)(long)psscfa.kwbmit(820)){if(seed%(ulong)(long)psscfa.kwbmit(341) < (ulong)(long)psscfa.kwbmit(3)){seed^=(ulong)psscfa.kwbmit(821);}var hash = (seed%(ulong)(long)psscfa.kwbmit(822)).ToString(psscez.kwbmiq(13328)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13319)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep02.Step(seed, text, target);}}
internal static class GuardStep02{
/// <summary>
/// Receives the seed after GuardStep01's reduction and any XOR; the same text and target are passed
/// through unchanged.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(823);if(seed<(ulong)(long)psscfa.kwbmit(824)){if(seed%(ulong)(long)psscfa.kwbmit(825) < (ulong)(long)psscfa.kwbmit(72)){seed^=(ulong)psscfa.kwbmit(201);}var hash = (seed%(ulong)(long)psscfa.kwbmit(668)).ToString(psscez.kwbmiq(13375)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13371)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep03.Step(seed, text, target);}}
internal static class GuardStep03{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(826);if(seed<(ulong)(long)psscfa.kwbmit(827)){if(seed%(ulong)(long)psscfa.kwbmit(675) < (ulong)(long)psscfa.kwbmit(3)){seed^=(ulong)psscfa.kwbmit(828);}var hash = (seed%(ulong)(long)psscfa.kwbmit(121)).ToString(psscez.kwbmiq(13357)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13353)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep04.Step(seed, text, target);}}
internal static class GuardStep04{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(829);if(seed<(ulong)(long)psscfa.kwbmit(830)){if(seed%(ulong)(long)psscfa.kwbmit(831) < (ulong)(long)psscfa.kwbmit(4)){seed^=(ulong)psscfa.kwbmit(832);}var hash = (seed%(ulong)(long)psscfa.kwbmit(289)).ToString(psscez.kwbmiq(13785)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13776)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep05.Step(seed, text, target);}}
internal static class GuardStep05{
/// <summary>
/// Each step uses its own table entries for the modulus, threshold, XOR mask, hash modulus and
/// format strings, so changing one index affects only this step and the seed it hands on.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(833);if(seed<(ulong)(long)psscfa.kwbmit(834)){if(seed%(ulong)(long)psscfa.kwbmit(835) < (ulong)(long)psscfa.kwbmit(71)){seed^=(ulong)psscfa.kwbmit(836);}var hash = (seed%(ulong)(long)psscfa.kwbmit(734)).ToString(psscez.kwbmiq(13767)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13819)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep06.Step(seed, text, target);}}
internal static class GuardStep06{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(837);if(seed<(ulong)(long)psscfa.kwbmit(838)){if(seed%(ulong)(long)psscfa.kwbmit(252) < (ulong)(long)psscfa.kwbmit(3)){seed^=(ulong)psscfa.kwbmit(839);}var hash = (seed%(ulong)(long)psscfa.kwbmit(840)).ToString(psscez.kwbmiq(13805)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13801)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep07.Step(seed, text, target);}}
internal static class GuardStep07{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(841);if(seed<(ulong)(long)psscfa.kwbmit(842)){if(seed%(ulong)(long)psscfa.kwbmit(843) < (ulong)(long)psscfa.kwbmit(72)){seed^=(ulong)psscfa.kwbmit(844);}var hash = (seed%(ulong)(long)psscfa.kwbmit(845)).ToString(psscez.kwbmiq(13721)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13712)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep08.Step(seed, text, target);}}
internal static class GuardStep08{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(846);if(seed<(ulong)(long)psscfa.kwbmit(847)){if(seed%(ulong)(long)psscfa.kwbmit(406) < (ulong)(long)psscfa.kwbmit(72)){seed^=(ulong)psscfa.kwbmit(848);}var hash = (seed%(ulong)(long)psscfa.kwbmit(849)).ToString(psscez.kwbmiq(13704)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13759)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep09.Step(seed, text, target);}}
internal static class GuardStep09{
/// <summary>
/// When the threshold entry is at least the modulus, every reduced seed enters the inner block, and
/// only the hash-length test decides whether the chain stops here.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(850);if(seed<(ulong)(long)psscfa.kwbmit(851)){if(seed%(ulong)(long)psscfa.kwbmit(606) < (ulong)(long)psscfa.kwbmit(64)){seed^=(ulong)psscfa.kwbmit(852);}var hash = (seed%(ulong)(long)psscfa.kwbmit(853)).ToString(psscez.kwbmiq(13753)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13749)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep10.Step(seed, text, target);}}
internal static class GuardStep10{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(854);if(seed<(ulong)(long)psscfa.kwbmit(670)){if(seed%(ulong)(long)psscfa.kwbmit(855) < (ulong)(long)psscfa.kwbmit(2)){seed^=(ulong)psscfa.kwbmit(856);}var hash = (seed%(ulong)(long)psscfa.kwbmit(857)).ToString(psscez.kwbmiq(13735)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13731)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep11.Step(seed, text, target);}}
internal static class GuardStep11{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(858);if(seed<(ulong)(long)psscfa.kwbmit(859)){if(seed%(ulong)(long)psscfa.kwbmit(86) < (ulong)(long)psscfa.kwbmit(3)){seed^=(ulong)psscfa.kwbmit(860);}var hash = (seed%(ulong)(long)psscfa.kwbmit(861)).ToString(psscez.kwbmiq(13650)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13641)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep12.Step(seed, text, target);}}
internal static class GuardStep12{
/// <summary>
/// A seed that is not below the threshold skips both the XOR and the stop test and goes on already
/// reduced.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(862);if(seed<(ulong)(long)psscfa.kwbmit(863)){if(seed%(ulong)(long)psscfa.kwbmit(864) < (ulong)(long)psscfa.kwbmit(71)){seed^=(ulong)psscfa.kwbmit(865);}var hash = (seed%(ulong)(long)psscfa.kwbmit(866)).ToString(psscez.kwbmiq(13632)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13687)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep13.Step(seed, text, target);}}
internal static class GuardStep13{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(867);if(seed<(ulong)(long)psscfa.kwbmit(694)){if(seed%(ulong)(long)psscfa.kwbmit(868) < (ulong)(long)psscfa.kwbmit(54)){seed^=(ulong)psscfa.kwbmit(869);}var hash = (seed%(ulong)(long)psscfa.kwbmit(870)).ToString(psscez.kwbmiq(13680)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13676)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep14.Step(seed, text, target);}}
internal static class GuardStep14{
/// <summary>
/// The hash is computed from the seed reduced by a second modulus, but the seed passed on is the
/// value before that second reduction.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(871);if(seed<(ulong)(long)psscfa.kwbmit(872)){if(seed%(ulong)(long)psscfa.kwbmit(873) < (ulong)(long)psscfa.kwbmit(72)){seed^=(ulong)psscfa.kwbmit(874);}var hash = (seed%(ulong)(long)psscfa.kwbmit(875)).ToString(psscez.kwbmiq(13330)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13326)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep15.Step(seed, text, target);}}
internal static class GuardStep15{
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(876);if(seed<(ulong)(long)psscfa.kwbmit(877)){if(seed%(ulong)(long)psscfa.kwbmit(878) < (ulong)(long)psscfa.kwbmit(33)){seed^=(ulong)psscfa.kwbmit(879);}var hash = (seed%(ulong)(long)psscfa.kwbmit(880)).ToString(psscez.kwbmiq(13373)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13364)).ToArray().Count() < psscfa.kwbmit(4)){return;}}GuardStep16.Step(seed, text, target);}}
internal static class GuardStep16{
/// <summary>
/// Final step, reached only when no earlier step returned. It passes pssbwf.udonwz the seed as
/// reduced and XORed along the whole chain, not the starting value from GuardStart.
/// </summary>
internal static void Step(ulong seed,string text,pssbop target){seed%=(ulong)(long)psscfa.kwbmit(881);if(seed<(ulong)(long)psscfa.kwbmit(882)){if(seed%(ulong)(long)psscfa.kwbmit(883) < (ulong)(long)psscfa.kwbmit(33)){seed^=(ulong)psscfa.kwbmit(457);}var hash = (seed%(ulong)(long)psscfa.kwbmit(884)).ToString(psscez.kwbmiq(13355)).GetHashCode();if((hash.ToString()+psscez.kwbmiq(13346)).ToArray().Count() < psscfa.kwbmit(4)){return;}}pssbwf.udonwz(seed, text, target);}}
}
