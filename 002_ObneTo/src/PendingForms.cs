// Forms that the program opens but that are not written yet. Each stands here as a bare placeholder until the issue
// that writes it for real takes it out of this file (README.md lists what is still pending).
namespace ObneTo
{
}

namespace ObneTo.Forms
{
}

namespace ZenneLor
{
}
