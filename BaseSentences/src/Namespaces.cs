// The maker's libraries the step files import (process configuration, resources and dialog
// bases of the PC build); none of their types is used by this part, only the namespaces.
namespace SIPS.ProcessConfiguration { }
namespace SYRINEX.Resource.PC { }
namespace SYRINEX.UserControlBase.PC { }
namespace SYRINEX.ProcessConfiguration.PC { }
