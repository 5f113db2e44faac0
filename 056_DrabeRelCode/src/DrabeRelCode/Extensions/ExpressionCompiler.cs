/*
 * Turns a source string into a CompiledExpression, optionally checked against a target type and
 * target object. Compile picks a parser, parses the encoded source into the context's syntax tree,
 * then tries to bind each candidate declaration in turn. During compilation, lookups of symbols,
 * functions, types and parsers go through the nested CompilationHost. The host asks the compiler's
 * SymbolResolver first, then falls back to the base resolver, the target's members, or the
 * ResolveSymbol and ResolveParser events. Both events store their handlers with lock-free updates,
 * so handlers can be added and removed from several threads.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class ExpressionCompiler : IExpressionCompiler, IResolverEvents

    {
        private ISymbolResolver symbolResolver;
        private IExpressionParser parser;
        private CompilerOptions options;
        /// <summary>
        /// Backing delegate lists for the two events; null while no handler is attached.
        /// </summary>
        private System.EventHandler<SymbolResolveEventArgs> resolveSymbol;
        private System.EventHandler<ParserResolveEventArgs> resolveParser;
        public event System.EventHandler<SymbolResolveEventArgs> ResolveSymbol
        {
            add
            {
                // Combines the handler into the list last read and publishes it only if the field
                // has not changed since then. Otherwise it retries with the newer list that
                // CompareExchange returned, so adds running at the same time do not drop each
                // other's handlers.
                System.EventHandler<SymbolResolveEventArgs> original, current = this.resolveSymbol;
                do
                {
                    original = current;
                    System.EventHandler<SymbolResolveEventArgs> combined = (System.EventHandler<SymbolResolveEventArgs>)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.resolveSymbol, combined, original);
                } while ((object)original != (object)current);
            }
            remove
            {
                // Same retry loop as add, but using Delegate.Remove; removing a handler that is
                // not attached leaves the list unchanged.
                System.EventHandler<SymbolResolveEventArgs> original, current = this.resolveSymbol;
                do
                {
                    original = current;
                    System.EventHandler<SymbolResolveEventArgs> combined = (System.EventHandler<SymbolResolveEventArgs>)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.resolveSymbol, combined, original);
                } while ((object)original != (object)current);
            }
        }
        protected void OnResolveSymbol(SymbolResolveEventArgs args)
        {
            // The field is read once into a local, so a remove on another thread that clears it
            // between the null check and the call cannot cause a NullReferenceException.
            System.EventHandler<SymbolResolveEventArgs> handler = this.resolveSymbol;
            if ((object)handler != null) handler.Invoke(this, args);
        }
        /// <summary>
        /// Internal entry point that lets CompilationHost raise the event, since OnResolveSymbol is
        /// protected.
        /// </summary>
        internal void RaiseResolveSymbol(SymbolResolveEventArgs args)
        {
            this.OnResolveSymbol(args);
        }
        public event System.EventHandler<ParserResolveEventArgs> ResolveParser
        {
            add
            {
                // Same lock-free combine-and-retry pattern as the ResolveSymbol accessors.
                System.EventHandler<ParserResolveEventArgs> original, current = this.resolveParser;
                do
                {
                    original = current;
                    System.EventHandler<ParserResolveEventArgs> combined = (System.EventHandler<ParserResolveEventArgs>)System.Delegate.Combine(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.resolveParser, combined, original);
                } while ((object)original != (object)current);
            }
            remove
            {
                System.EventHandler<ParserResolveEventArgs> original, current = this.resolveParser;
                do
                {
                    original = current;
                    System.EventHandler<ParserResolveEventArgs> combined = (System.EventHandler<ParserResolveEventArgs>)System.Delegate.Remove(original, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.resolveParser, combined, original);
                } while ((object)original != (object)current);
            }
        }
        protected void OnResolveParser(ParserResolveEventArgs args)
        {
            System.EventHandler<ParserResolveEventArgs> handler = this.resolveParser;
            if ((object)handler != null) handler.Invoke(this, args);
        }
        /// <summary>
        /// Internal entry point that CompilationHost.ResolveParser uses when the SymbolResolver
        /// finds no parser.
        /// </summary>
        internal void RaiseResolveParser(ParserResolveEventArgs args)
        {
            this.OnResolveParser(args);
        }
        public ISymbolResolver SymbolResolver
        {
            get
            {
                return this.symbolResolver;
            }
            set
            {
                this.symbolResolver = value;
            }
        }
        public IExpressionParser Parser
        {
            get
            {
                return this.parser;
            }
            set
            {
                this.parser = value;
            }
        }
        public CompilerOptions Options
        {
            get
            {
                // On first read the shared default options are cached in the field. Setting
                // Options to null makes the next read fetch the defaults again.
                if ((this.options == null ? 1 : 0) != 0)
                    this.options = CompilerDefaults.Instance.Options;
                return this.options;
            }
            set
            {
                options = value;
            }
        }

        /// <summary>
        /// Returns true only when Compile returns non-null. Any exception, including the one thrown
        /// for a null source, is turned into false.
        /// </summary>
        public bool TryCompile(string source, System.Type targetType = null, object target = null)
        {
            try
            {
                return this.Compile(source, targetType, target) != null;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public CompiledExpression Compile(string source, System.Type targetType = null, object target = null)
        {
            IExpressionParser activeParser = default(IExpressionParser);
            if ((source == null ? 1 : 0) != 0)
                throw new ArgumentNullException(ErrorMessages.Format(StringDecoder.Decode("೨\u0CFD\u0CFC", 60515), ConstantTable.Get(1116)));
            // The host ties this compiler, the target type and the target object to the context,
            // so name lookups made while compiling reach the SymbolResolver and the events.
            CompilationContext context = new CompilationContext(new CompilationHost(this, targetType, target));
            context.SetSource(source);
            // A parser set on the Parser property takes priority; the context's parser is used
            // only when that property is null.
            activeParser = this.Parser;
            if ((activeParser == null ? 1 : 0) != 0)
                activeParser = context.Parser;
            if ((activeParser == null ? 1 : 0) != 0)
                throw CompilerErrors.ParserNotFound.CreateException(null);
            // From here on the Parser property holds the active parser. A parser the caller set is
            // kept, and the property is never set to null here.
            this.parser = activeParser;
            SourceEncoder encoder = new SourceEncoder();
            // The parser receives the source as encoded bytes rather than as the string itself.
            byte[] encodedSource = encoder.Encode(source);
            CompilationHelper.EnsureSupported(activeParser, targetType);
            if (!activeParser.TryParse(encodedSource, context.SyntaxTree))
                throw CompilerErrors.ParseFailed.CreateException(null);
            CompilerOptions compilerOptions = this.Options;
            var results = new List<BindingResult>();
            // Returns the first candidate that binds successfully; failed results are kept only to
            // build the error. For example, if the second of three candidates binds, one failure
            // is recorded and then discarded.
            foreach (CompiledExpression candidate in CandidateEnumerator.Enumerate(context.Declarations, targetType))
            {
                BindingResult result = CompilationHelper.Bind(candidate, compilerOptions, targetType, target);
                if (result.IsSuccess())
                    return candidate;
                results.Add(result);
            }
            // Picks the error from the number of failures: exactly one failure rethrows that
            // candidate's own error, two or more give an ambiguity error, and zero candidates
            // gives NoCandidates.
            if (results.Count == 1)
                throw results[0].CreateException(null);
            if (results.Count > 1)
                throw CompilationHelper.CreateAmbiguityException(results);
            throw CompilerErrors.NoCandidates.CreateException(null);
        }

        /// <summary>
        /// Per-compilation resolver that holds the target information and routes each kind of
        /// lookup back to the owning compiler.
        /// </summary>
        private sealed class CompilationHost : SymbolResolverBase, ICompilationHost, ISymbolResolver, IFunctionResolver, ITypeResolver
        {
            public CompilationHost(ExpressionCompiler compiler, System.Type targetType, object target)
            {
                if ((compiler == null ? 1 : 0) != 0)
                    throw new ArgumentNullException(ErrorMessages.Format(StringDecoder.Decode("᷎᷊᷊᷆᷅᷌ᷙ", 60949), ConstantTable.Get(1117)));
                this.compiler = compiler;
                this.targetType = targetType;
                this.target = target;
            }
            private ExpressionCompiler compiler;
            private System.Type targetType;
            private object target;

            /// <summary>
            /// Tries the compiler's SymbolResolver, then the single-argument ResolveSymbol
            /// overload. If both find nothing and a target type was given, it builds a symbol for
            /// memberName on that type. Without a target type, an unresolved name returns null.
            /// </summary>
            public Symbol ResolveSymbol(string name, string memberName)
            {
                Symbol symbol = null;
                if ((this.compiler.SymbolResolver == null ? 1 : 0) == 0)
                    symbol = this.compiler.SymbolResolver.ResolveSymbol(name);
                if ((symbol == null ? 1 : 0) != 0)
                    symbol = ResolveSymbol(name);
                if ((symbol == null) && (this.targetType != null))
                    return MemberSymbolFactory.Create(memberName, this.compiler.Options, this.targetType, this.target);
                return symbol;
            }
            public override FunctionSymbol ResolveFunction(string name)
            {
                // When a SymbolResolver is set, its answer is returned as-is, even null, and the
                // base lookup is skipped. The same holds for ResolveType.
                if (this.compiler.SymbolResolver != null)
                    return this.compiler.SymbolResolver.ResolveFunction(name);
                return base.ResolveFunction(name);
            }
            public override TypeSymbol ResolveType(string name)
            {
                if (this.compiler.SymbolResolver != null)
                    return this.compiler.SymbolResolver.ResolveType(name);
                return base.ResolveType(name);
            }
            /// <summary>
            /// Lets ResolveSymbol handlers supply the symbol by setting it on the args. It returns
            /// null when no handler is attached or none sets it.
            /// </summary>
            public override Symbol ResolveUnknownSymbol(string name)
            {
                SymbolResolveEventArgs e = new SymbolResolveEventArgs(name);
                this.compiler.RaiseResolveSymbol(e);
                return e.Symbol;
            }
            /// <summary>
            /// Tries FindParser on the SymbolResolver first; only when that yields null is the
            /// ResolveParser event raised, and the parser a handler set on the args is returned.
            /// </summary>
            public override IExpressionParser ResolveParser(string name)
            {
                IExpressionParser resolved = null;
                if ((this.compiler.SymbolResolver == null ? 1 : 0) == 0)
                    resolved = this.compiler.SymbolResolver.FindParser(name);
                if (resolved != null)
                    return resolved;
                var e = new ParserResolveEventArgs(name);
                this.compiler.RaiseResolveParser(e);
                return e.Parser;
            }
        }
    }
}
