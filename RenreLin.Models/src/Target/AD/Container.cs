/*
 * Plain data holder that pairs a container's Name and Path with a RootPath.
 */
namespace RenreLin.Models.Target.AD
{
    public class Container
    {
        public string Name { get; set; }
        public string Path { get; set; }

        public string RootPath { get; set; }
    }
}
