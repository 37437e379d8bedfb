// Stand-in for the framework's ClickOnce ApplicationDeployment, which Mono's System.Deployment
// lacks. The program is never installed by network deployment here, so it reports that and, like
// the real class, gives no current deployment.
namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Application identity is not set."); }
        }

        public Version CurrentVersion { get; private set; }
    }
}
