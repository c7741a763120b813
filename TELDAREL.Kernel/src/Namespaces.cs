// Namespaces that the kernel's files import but from which this build uses no type.
namespace TELDAREL.ApplicationException { }
namespace TELDAREL.Kernel.Utilities { }
namespace TELDAREL.Kernel.Encryption { }
namespace TELDAREL.Kernel.Tasks { }
namespace TELDAREL.Support.Collections { }
namespace TELDAREL.Support.Security { }
namespace TELDAREL.Messaging.Security { }
namespace TELDAREL.Messaging.Flash { }
namespace TELDAREL.Messaging.FlashData { }
namespace TELDAREL.Messaging.DataFormats.Definition { }
