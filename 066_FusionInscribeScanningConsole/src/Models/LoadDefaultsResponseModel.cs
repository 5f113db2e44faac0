/*
 * Carries one error flag that stays false unless the response sets it.
 */
using Newtonsoft.Json;
using System;

namespace Fusion.Inscribe.Scanning.Console.Models
{
    public class LoadDefaultsResponseModel
    {
        public bool HasError { get; set; } = false;
    }
}
