// 056 (DrabeRelCode) is not in the build yet. This empty declaration lets the first commit's
// "using DrabeRelCode;" lines compile; it merges with 056's namespace once 064 references 056.
namespace DrabeRelCode
{
}
