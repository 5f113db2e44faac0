/*
 * Wraps an optional shycjl and serves lookups by key from it. Each lookup asks the inner source
 * first and uses the base class implementation when there is no inner source or it returns null.
 * The results of uyhbaw, uyhbax and wtcote are then given this through wonver, while ruucxd
 * returns its result unchanged. ruucwz and ruucxa switch tracing on and off, and while it is on,
 * ruucxb forwards messages, with this instance's name appended, to the shyclb that
 * shycjt.bakvqr.rurofl returns.
 */
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class shyclq : shyclt, shycjg
    {
        private shycjl inner;
        private string name;
        /// <summary>
        /// False until ruucwz is called, so ruucxb sends nothing by default.
        /// </summary>
        private bool isTracing;

        public string kkacyw
        {
            get
            {
                return this.name;
            }
        }
        public shyclq(shycjl inner, string name)
        {
            this.inner = inner;
            this.name = name;
        }
        public override shycnx uyhbaw(string key)
        {
            shycjl source = this.inner;
            shycnx result = (source != null) ? source.uyhbaw(key) : null;
            if (result == null)
            {
                result = base.uyhbaw(key);
            }
            // There is no null check here, so a null from both the inner source and the base class
            // throws NullReferenceException.
            result.wonver(this);
            return result;
        }
        public override shycny uyhbax(string key)
        {
            shycjl source = this.inner;
            shycny result = (source != null) ? source.uyhbax(key) : null;
            if (result == null)
            {
                result = base.uyhbax(key);
            }
            result.wonver(this);
            return result;
        }
        public override shycls wtcote(string key)
        {
            shycjl source = this.inner;
            shycls result = (source != null) ? source.wtcote(key) : null;
            if (result == null)
            {
                result = base.wtcote(key);
            }
            // Only this lookup allows a null result; wonver is skipped when neither source finds
            // the key.
            if (result != null)
            {
                result.wonver(this);
            }
            return result;
        }
        public override shycjn ruucxd(string key)
        {
            shycjl source = this.inner;
            shycjn found = (source != null) ? source.ruucxd(key) : null;
            shycjn result;
            if (found == null)
            {
                result = base.ruucxd(key);
            }
            else
            {
                result = found;
            }
            return result;
        }
        public void ruucwz()
        {
            this.isTracing = true;
        }
        public void ruucxa()
        {
            this.isTracing = false;
        }
        public void ruucxb(shycjh message, params object[] args)
        {
            if (this.isTracing)
            {
                // The direct cast throws if rurofl returns something that is not a shyclb, while a
                // null result skips tracing.
                shyclb tracer = (shyclb)shycjt.bakvqr.rurofl(typeof(shyclb));
                if (tracer != null)
                {
                    // Copying into a new list leaves the caller's array unchanged; a null args
                    // array makes this constructor throw ArgumentNullException.
                    List<object> list = new List<object>(args);
                    // The name is appended as the last argument, after the caller's own arguments.
                    list.Add(this.kkacyw);
                    ((shycjg)tracer).ruucxb(message, list.ToArray());
                }
            }
        }
    }
}
