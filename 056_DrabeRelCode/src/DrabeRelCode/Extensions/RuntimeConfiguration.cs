/*
 * One entry as read from the file: a name and a version used for matching, plus install, runtime
 * and verify string lists that start empty.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class RuntimeConfiguration {
        [kytcbo("name")]
        public string Name { get; set; }

        [kytcbo("version")]
        public string Version { get; set; }

        [kytcbo("install")]
        public string[] Install { get; set; } = new string[0];

        [kytcbo("runtime")]
        public string[] Runtime { get; set; } = new string[0];

        [kytcbo("verify")]
        public string[] Verify { get; set; } = new string[0];
    }
}
