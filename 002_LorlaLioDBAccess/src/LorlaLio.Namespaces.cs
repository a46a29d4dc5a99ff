// DBOperationWebService.cs imports these namespaces of the platform; no type of them is used.
namespace LorlaLio.SysInfoClass { }
namespace LorlaLio.EntityCommon { }
namespace LorlaLio.SecureCommon { }
