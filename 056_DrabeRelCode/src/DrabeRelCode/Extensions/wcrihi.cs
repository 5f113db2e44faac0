/*
 * Resolves a license for a type in three guarded steps: it tries the key held by the context, may
 * then try a key read from the type's assembly by wcrilo, and may store the key back into the
 * context through wsycxu. Each step is gated by a null test whose result is mapped through
 * wcrmye.sqfrgc before being compared with zero. Every key is checked by one wcriky held in the
 * validator field. Any failure leaves GetLicense as a wcriei.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class wcrihi : wcriek {
        /// <summary>
        /// Shared by every call on this provider; GetValidator may set it from the key it is
        /// passed.
        /// </summary>
        private wcriky validator;
        public override wcrilh GetLicense(wcrigg context, Type type, object instance) {
            wcrilh license = null;
            try {
                string key = context.wsycxt(type);
                if ((key != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0) {
                    license = ValidateKey(key, context, type, instance);
                }
                if ((license != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0) {
                    key = ReadAssemblyKey(type, instance);
                    if ((key != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0) {
                        license = ValidateKey(key, context, type, instance);
                    }
                }
                if ((license != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0) {
                    context.wsycxu(type, key);
                }
            } catch (Exception ex) {
                // A wcriei may be rethrown as is, which keeps its original stack trace.
                if ((ex is wcriei ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0) {
                    throw;
                }
                // Other failures are wrapped with the type, the instance and the message, and the
                // original is kept as the inner exception.
                throw new wcriei(type, instance, ex.Message, ex);
            }
            return license;
        }
        protected wcrilh ValidateKey(string key, wcrigg context, Type type, object instance) {
            return GetValidator(key).tvvtiu(key, context, type, instance);
        }
        protected string GetAssemblyKey(Type type, object instance) {
            wcrilo reader = new wcrilo();
            return reader.kdmdry(type.Assembly);
        }
        private string ReadAssemblyKey(Type type, object instance) {
            try {
                return GetAssemblyKey(type, instance);
            } catch (Exception ex) {
                // A failure while reading the assembly key is wrapped in a wcriei, with the
                // original as the inner exception.
                throw new wcriei(wcriuv.qibeqg(wcrmyh.sqfrgm("ɚɶɬɵɽȹɷɶɭȹɾɼɭȹɵɰɺɼɷɪɼȹɲɼɠ", 63444), wcrmye.sqfrgc(547)), ex);
            }
        }
        private wcriky GetValidator(string key) {
            wcriky current = validator;
            if ((current != null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3)) == 0) {
                validator = wcriky.tvvtim(key);
            }
            return validator;
        }
    }
}
