/*
 * Exposes a fixed table of named PullFileNameImports values, one read-only static property per
 * name, inside an internal static class that holds no fields and no state. Each getter passes its
 * own integer constant to JustReadLineLoaded.sqfrgc and gives the result straight to the
 * PullFileNameImports constructor. Nothing is cached, so every read repeats both the sqfrgc call
 * and the construction. No read depends on another, and callers may use the properties in any
 * order. The integer argument is the only thing that tells one property from another.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being static, the members are read as Macro.name with no instance to create, and being
    /// internal they are reachable only inside this assembly. All 141 getters follow the same
    /// pattern, and no two of them pass the same integer, so every name maps to its own sqfrgc
    /// argument. A new entry should repeat the pattern with an integer not already used here, or
    /// two names would produce the same value.
    /// </summary>
    internal static class Macro
    {
        /// <summary>
        /// Reading Macro.readers evaluates sqfrgc(3) at the moment of the read and wraps the
        /// result. Two reads in a row make two sqfrgc calls and two separate constructions rather
        /// than returning one stored value, so code that reads a property in a loop pays that cost
        /// on every pass.
        /// </summary>
        public static PullFileNameImports readers
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(3)); }
        }
        /// <summary>
        /// The 2 used here is lower than the 3 used by readers just above, so declaration order
        /// does not follow the arguments. Locating the property for a given integer takes a search,
        /// not a count from the top of the class.
        /// </summary>
        public static PullFileNameImports readwriter
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2)); }
        }
        /// <summary>
        /// The getter is the only link between the name and its argument. Renaming writer leaves
        /// the sqfrgc(9) call as it is, while changing 9 changes what every caller of Macro.writer
        /// receives.
        /// </summary>
        public static PullFileNameImports writer
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(9)); }
        }
        /// <summary>
        /// append passes 20, which lies between the 15 of first and the 29 of nextline even though
        /// those three properties are declared far apart.
        /// </summary>
        public static PullFileNameImports append
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(20)); }
        }
        public static PullFileNameImports next
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(10)); }
        }
        /// <summary>
        /// nextline is not built from next: it passes its own 29 to sqfrgc instead of reusing the
        /// 10 that next passes, so changing one leaves the other unaffected.
        /// </summary>
        public static PullFileNameImports nextline
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(29)); }
        }
        public static PullFileNameImports endline
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(72)); }
        }
        public static PullFileNameImports nextpage
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(47)); }
        }
        /// <summary>
        /// blank passes 4, so the arguments 2, 3 and 4 all belong to properties in this first
        /// group, spread across readwriter, readers and blank.
        /// </summary>
        public static PullFileNameImports blank
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(4)); }
        }
        public static PullFileNameImports begin
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(71)); }
        }
        public static PullFileNameImports first
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(15)); }
        }
        /// <summary>
        /// last and current pass the neighbouring values 55 and 54. Each getter still stands alone,
        /// so editing one has no effect on the other.
        /// </summary>
        public static PullFileNameImports last
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(55)); }
        }
        public static PullFileNameImports current
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(54)); }
        }
        public static PullFileNameImports buf
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(51)); }
        }
        /// <summary>
        /// over and mode pass 92 and 93, a consecutive pair declared one after the other.
        /// </summary>
        public static PullFileNameImports over
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(92)); }
        }
        public static PullFileNameImports mode
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(93)); }
        }
        public static PullFileNameImports ln
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(74)); }
        }
        public static PullFileNameImports rr
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(98)); }
        }
        public static PullFileNameImports pp
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(96)); }
        }
        public static PullFileNameImports mm
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(99)); }
        }
        /// <summary>
        /// me passes 40, which sits next to the 39 that call passes further down, although the two
        /// are not declared together.
        /// </summary>
        public static PullFileNameImports me
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(40)); }
        }
        /// <summary>
        /// From output down to map the arguments run 100 through 108, nine values in declaration
        /// order. However, call (39) and display (35) are declared inside that run, so the run is
        /// unbroken in its numbers but not in the source.
        /// </summary>
        public static PullFileNameImports output
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(100)); }
        }
        public static PullFileNameImports it
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(101)); }
        }
        public static PullFileNameImports an
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(102)); }
        }
        public static PullFileNameImports ob
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(103)); }
        }
        public static PullFileNameImports call
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(39)); }
        }
        public static PullFileNameImports cp
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(104)); }
        }
        /// <summary>
        /// deleteLine and delete pass 105 and 106. The shorter name does not reuse the longer one's
        /// value; each makes its own sqfrgc call.
        /// </summary>
        public static PullFileNameImports deleteLine
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(105)); }
        }
        public static PullFileNameImports delete
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(106)); }
        }
        public static PullFileNameImports or
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(107)); }
        }
        public static PullFileNameImports display
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(35)); }
        }
        public static PullFileNameImports map
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(108)); }
        }
        public static PullFileNameImports insert
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(75)); }
        }
        public static PullFileNameImports delim
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(76)); }
        }
        /// <summary>
        /// reads passes 165 and subst passes 173, so these arguments are well above the 75 and 76
        /// used by insert and delim just before them.
        /// </summary>
        public static PullFileNameImports reads
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(165)); }
        }
        public static PullFileNameImports subst
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(173)); }
        }
        public static PullFileNameImports quit
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(85)); }
        }
        /// <summary>
        /// clear, save and signal pass 156, 157 and 155, and clearundos further down passes 158.
        /// Together they fill 155 through 158 in an order that matches neither their names nor
        /// their positions.
        /// </summary>
        public static PullFileNameImports clear
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(156)); }
        }
        public static PullFileNameImports save
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(157)); }
        }
        public static PullFileNameImports signal
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(155)); }
        }
        public static PullFileNameImports global
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(31)); }
        }
        public static PullFileNameImports sub
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(110)); }
        }
        public static PullFileNameImports yank
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(14)); }
        }
        public static PullFileNameImports xx
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(177)); }
        }
        /// <summary>
        /// exit passes 181, while qq below passes 180 and end passes 185, so neighbouring arguments
        /// are spread over properties that are not declared next to each other.
        /// </summary>
        public static PullFileNameImports exit
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(181)); }
        }
        public static PullFileNameImports deleteChar
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(36)); }
        }
        public static PullFileNameImports qq
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(180)); }
        }
        public static PullFileNameImports end
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(185)); }
        }
        public static PullFileNameImports move
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(73)); }
        }
        public static PullFileNameImports put
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(119)); }
        }
        public static PullFileNameImports newfile
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(144)); }
        }
        public static PullFileNameImports date
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(186)); }
        }
        public static PullFileNameImports source
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(191)); }
        }
        public static PullFileNameImports enable
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(188)); }
        }
        /// <summary>
        /// clearundos passes 158 and keeps no link to clear (156). Changing clear's argument leaves
        /// this property's value unchanged.
        /// </summary>
        public static PullFileNameImports clearundos
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(158)); }
        }
        public static PullFileNameImports load
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(145)); }
        }
        public static PullFileNameImports unit
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(120)); }
        }
        public static PullFileNameImports funcs
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(140)); }
        }
        public static PullFileNameImports disable
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(187)); }
        }
        public static PullFileNameImports number
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(153)); }
        }
        public static PullFileNameImports define
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(82)); }
        }
        public static PullFileNameImports undef
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(179)); }
        }
        public static PullFileNameImports match
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(216)); }
        }
        /// <summary>
        /// cx, cz, cy, cw, cc and cl pass 196, 195, 193, 194, 197 and 198. Together they cover 193
        /// through 198, apart from lm's 192 declared much later, in an order that follows neither
        /// the letters nor the declarations.
        /// </summary>
        public static PullFileNameImports cx
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(196)); }
        }
        public static PullFileNameImports to
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(49)); }
        }
        public static PullFileNameImports cz
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(195)); }
        }
        public static PullFileNameImports cy
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(193)); }
        }
        public static PullFileNameImports cw
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(194)); }
        }
        public static PullFileNameImports cc
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(197)); }
        }
        public static PullFileNameImports cl
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(198)); }
        }
        public static PullFileNameImports cv
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(206)); }
        }
        public static PullFileNameImports tr
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(212)); }
        }
        public static PullFileNameImports frames
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(213)); }
        }
        /// <summary>
        /// ctoi passes 203 and itoc passes 200. These two are separate constants, not derived from
        /// each other, so each can be changed on its own.
        /// </summary>
        public static PullFileNameImports ctoi
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(203)); }
        }
        public static PullFileNameImports eval
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(215)); }
        }
        public static PullFileNameImports trs
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(214)); }
        }
        public static PullFileNameImports itoc
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(200)); }
        }
        public static PullFileNameImports mkdir
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(205)); }
        }
        public static PullFileNameImports index
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(201)); }
        }
        public static PullFileNameImports chdir
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(211)); }
        }
        /// <summary>
        /// clears passes 252, far from the 156 of clear, so a similar name does not mean a nearby
        /// argument.
        /// </summary>
        public static PullFileNameImports clears
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(252)); }
        }
        public static PullFileNameImports copy
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(236)); }
        }
        public static PullFileNameImports pipe
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(232)); }
        }
        public static PullFileNameImports grep
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(234)); }
        }
        /// <summary>
        /// exch passes 233, between pipe's 232 and grep's 234. The block from ccx to copy uses 231
        /// through 236, while transpose, declared among them, passes 37.
        /// </summary>
        public static PullFileNameImports exch
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(233)); }
        }
        public static PullFileNameImports transpose
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(37)); }
        }
        public static PullFileNameImports ce
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(239)); }
        }
        public static PullFileNameImports change
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(235)); }
        }
        public static PullFileNameImports appendAll
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(251)); }
        }
        public static PullFileNameImports ccx
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(231)); }
        }
        public static PullFileNameImports increment
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(124)); }
        }
        /// <summary>
        /// cxx passes 309 and condition passes 310. cxx takes nothing from cx's 196 or ccx's 231;
        /// each is a separate call.
        /// </summary>
        public static PullFileNameImports cxx
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(309)); }
        }
        public static PullFileNameImports condition
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(310)); }
        }
        public static PullFileNameImports history
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(253)); }
        }
        public static PullFileNameImports stop
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(257)); }
        }
        public static PullFileNameImports cmd
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(255)); }
        }
        public static PullFileNameImports bcmd
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(254)); }
        }
        /// <summary>
        /// hardware passes 274. forceQuit (275) and rm (276) continue that sequence, although they
        /// are declared much further down.
        /// </summary>
        public static PullFileNameImports hardware
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(274)); }
        }
        public static PullFileNameImports version
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(304)); }
        }
        public static PullFileNameImports addLines
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(109)); }
        }
        public static PullFileNameImports addword
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(44)); }
        }
        public static PullFileNameImports name
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(135)); }
        }
        public static PullFileNameImports blocks
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(262)); }
        }
        /// <summary>
        /// The entries from blocks to crange pass values between 259 and 267. cbset and cbuff,
        /// declared next to each other, pass 265 and 263.
        /// </summary>
        public static PullFileNameImports cbset
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(265)); }
        }
        public static PullFileNameImports cbuff
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(263)); }
        }
        public static PullFileNameImports cget
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(259)); }
        }
        public static PullFileNameImports cnext
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(266)); }
        }
        public static PullFileNameImports col
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(264)); }
        }
        public static PullFileNameImports cpflush
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(267)); }
        }
        public static PullFileNameImports crange
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(260)); }
        }
        /// <summary>
        /// From here on several arguments reach the hundreds and thousands, such as 975 here and
        /// 2283 next. The getter treats them exactly like the small values and passes the int to
        /// sqfrgc unchanged.
        /// </summary>
        public static PullFileNameImports shellcommand
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(975)); }
        }
        public static PullFileNameImports changeRest
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2283)); }
        }
        public static PullFileNameImports editmacro
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(301)); }
        }
        public static PullFileNameImports undoLine
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2088)); }
        }
        public static PullFileNameImports mark
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(208)); }
        }
        public static PullFileNameImports lm
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(192)); }
        }
        /// <summary>
        /// xq passes 2456 and ca passes 2458, two values that sit close together but are separated
        /// by redef's 1193 in the declarations.
        /// </summary>
        public static PullFileNameImports xq
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2456)); }
        }
        public static PullFileNameImports redef
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(1193)); }
        }
        public static PullFileNameImports ca
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2458)); }
        }
        public static PullFileNameImports vcx
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2387)); }
        }
        public static PullFileNameImports relines
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(1861)); }
        }
        /// <summary>
        /// random has no state of its own: every read passes the same 1412, so any difference
        /// between two reads could only come from sqfrgc or the PullFileNameImports constructor.
        /// </summary>
        public static PullFileNameImports random
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(1412)); }
        }
        public static PullFileNameImports rec
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(1191)); }
        }
        public static PullFileNameImports redir
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(944)); }
        }
        public static PullFileNameImports sm
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(220)); }
        }
        public static PullFileNameImports rs
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(951)); }
        }
        public static PullFileNameImports se
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(219)); }
        }
        public static PullFileNameImports none
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(123)); }
        }
        /// <summary>
        /// quitWindow passes 50, quit passes 85 and forceQuit passes 275, so these three names
        /// share no argument and no ordering.
        /// </summary>
        public static PullFileNameImports quitWindow
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(50)); }
        }
        /// <summary>
        /// pca passes 2467 and pccx passes 2471, apart from ca's 2458 and ccx's 231. Similar
        /// prefixes do not put the arguments close together.
        /// </summary>
        public static PullFileNameImports pca
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2467)); }
        }
        public static PullFileNameImports forceQuit
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(275)); }
        }
        public static PullFileNameImports reset
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2097)); }
        }
        public static PullFileNameImports pccx
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2471)); }
        }
        public static PullFileNameImports rm
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(276)); }
        }
        /// <summary>
        /// ex passes 11, one of the smallest values in the class, even though it is declared among
        /// the final entries.
        /// </summary>
        public static PullFileNameImports ex
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(11)); }
        }
        public static PullFileNameImports reout
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(125)); }
        }
        /// <summary>
        /// qd and lr pass 2473 and 2474, and qr at the end passes 2478, the largest argument used
        /// in this class.
        /// </summary>
        public static PullFileNameImports qd
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2473)); }
        }
        public static PullFileNameImports lr
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2474)); }
        }
        public static PullFileNameImports remark
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2255)); }
        }
        public static PullFileNameImports tq
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2318)); }
        }
        /// <summary>
        /// qr is the last entry. A new property added after it follows the same getter-only pattern
        /// and needs an integer that none of the 141 getters above already uses.
        /// </summary>
        public static PullFileNameImports qr
        {
            get { return new PullFileNameImports(JustReadLineLoaded.sqfrgc(2478)); }
        }
    }
}
