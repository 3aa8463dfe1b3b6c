// Stand-in for the team server client library (Microsoft.TeamFoundation.*).
namespace Microsoft.TeamFoundation { internal class Placeholder { } }
namespace Microsoft.TeamFoundation.Client { internal class Placeholder { } }
namespace Microsoft.TeamFoundation.Framework.Common { internal class Placeholder { } }
namespace Microsoft.TeamFoundation.Framework.Client { internal class Placeholder { } }
namespace Microsoft.TeamFoundation.VersionControl.Client { internal class Placeholder { } }
namespace Microsoft.TeamFoundation.VersionControl.Common { internal class Placeholder { } }
