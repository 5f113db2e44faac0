/*
 * Supplies network domains and IP addresses to the licensing services by building lookup strings
 * from encoded values and handing them to kysybl helpers. NetworkDomains asks for one named
 * property, and NetworkIPs gathers every value of every returned dictionary into one list.
 */
using Torsavex.Licensing;
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions {
    internal sealed class NetworkInformationProvider : INetworkInformation {
        public static readonly INetworkInformation Instance = new NetworkInformationProvider();

        public IEnumerable<string> NetworkDomains {
            get {
                string query = kysykl.gknwmm(kytdko.bpqyoa("", 59287), kytdkl.bpqynq(691));
                string propertyName = kysykl.gknwmm(kytdko.bpqyoa("", 59696), kytdkl.bpqynq(692));
                string[] propertyNames = new string[1]{ propertyName };
                return kysybl.eexpre(query, propertyNames);
            }
        }

        public IEnumerable<string> NetworkIPs {
            get {
                List<string> stringList = new List<string>();
                foreach (Dictionary<string, object> dictionary in kysybl.eexprf(kysykl.gknwmm(kytdko.bpqyoa("", 61761), kytdkl.bpqynq(693)))) {
                    foreach (object obj in dictionary.Values) {
                        // Array values are cast to string[] and added item by item, and other
                        // values are cast to string, so each value must be a string or a string
                        // array.
                        if (obj is Array)
                            stringList.AddRange((string[]) obj);
                        else
                            stringList.Add((string) obj);
                    }
                }
                return stringList;
            }
        }
    }
}
