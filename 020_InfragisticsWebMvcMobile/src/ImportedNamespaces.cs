// A namespace the mobile list view imports (a using directive) that supplies none of the types
// it uses; declared here so the using directive resolves. It holds no types.
namespace IG_System.Collections.Generic { }
