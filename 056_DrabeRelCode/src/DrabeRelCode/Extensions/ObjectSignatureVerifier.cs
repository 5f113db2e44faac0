using System;
using System.Collections.Generic;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// An abstract type that provides methods and fields for verifying an object signature.
    /// </summary>
    internal abstract class ObjectSignatureVerifier : IObjectSignatureVerifier
    {
        private string errorMessage;
        private DateTime? mustBeLessThanTheDate;
        /// <summary>
        /// Gets the name of the current instance of the verifier.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets all conditions currently that are being used to evaluate objects.
        /// </summary>
        public virtual IEnumerable<IVerifierCondition> Conditions => conditions;

        /// <summary>
        /// Gets or sets the message used by the verifier.
        /// </summary>
        public virtual string ErrorMessage { get { return errorMessage; } set { errorMessage = value; } }

        /// <summary>
        /// Gets or Sets the date for the verifier.
        /// </summary>
        public virtual DateTime? MustBeLessThanTheDate
        {
            get
            {
                EvaluateConditions(Name, "MustBeLessThanTheDate");
                return mustBeLessThanTheDate;
            }
            set { mustBeLessThanTheDate = value; }
        }

        private List<IVerifierCondition> conditions = new List<IVerifierCondition>();
        /// <summary>
        /// Creates an instance of <see cref="ObjectSignatureVerifier"/>.
        /// </summary>
        protected ObjectSignatureVerifier()
        {
        }

        /// <summary>
        /// Default implementation that checks the date requirement of the verifier.
        /// </summary>
        /// <param name="serviceProvider">Service provider used to look up the services needed for the evaluation.</param>
        /// <param name="type">Type of the property.</param>
        /// <param name="item">The object being evaluated.</param>
        /// <returns>Value of type <see cref="VerificationResult"/> for the property being evaluated.</returns>
        public virtual VerificationResult PropertyMeetsRequirements(IVerifierServiceProvider serviceProvider, Type type, object item)
        {
            string typestrimkg;
            string strimkg;
            if (mustBeLessThanTheDate != null)
            {
                typestrimkg = string.Empty;
                var objectInforService = (IObjectInformationService)serviceProvider.GetService(typeof(IObjectInformationService));
                if (objectInforService != null)
                {
                    typestrimkg = objectInforService.TypeString;
                }
                strimkg = typestrimkg + Name + ErrorMessage;
                try
                {
                    var val = new SignatureInfo(strimkg);
                    if (serviceProvider.Context != null)
                    {
                        if (serviceProvider.Context.IsEnabled)
                        {
                            var informationService = (IObjectInformationService)serviceProvider.GetService(typeof(IObjectInformationService));
                            if (informationService != null)
                            {
                                if (informationService.IsRestricted)
                                {
                                    return VerificationResult.Expired;
                                }
                            }
                        }
                    }
                    if (mustBeLessThanTheDate.Value < val.ExecutionDate)
                    {
                        return VerificationResult.Expired;
                    }
                }
                catch (IOException)
                {
                }
                return VerificationResult.Succeeded;
            }
            return VerificationResult.Succeeded;
        }

        /// <summary>
        /// Immediately adds the condition to a list to be evaluated in the future.
        /// </summary>
        /// <param name="validator">The condition to add.</param>
        public virtual void AddCondition(IVerifierCondition validator)
        {
            if (validator == null)
            {
                throw new ArgumentNullException(nameof(validator));
            }
            conditions.Add(validator);
        }

        /// <summary>
        /// Removes an instance of a condition from the conditions used to evaluate if object meets requirements.
        /// </summary>
        /// <param name="validator">The condition to remove.</param>
        public virtual void RemoveCondition(IVerifierCondition validator)
        {
            if (validator == null)
            {
                throw new ArgumentNullException(nameof(validator));
            }
            conditions.Remove(validator);
        }

        /// <summary>
        /// Iterates the conditions and passes this verifier and the given arguments to each of them.
        /// </summary>
        public virtual void EvaluateConditions(params object[] args)
        {
            foreach (var gp in conditions)
            {
                gp.Evaluate(this, args);
            }
        }
    }
}
