// Forms that the program opens but that are not written yet. Each stands here as a bare placeholder until the issue
// that writes it for real takes it out of this file (README.md lists what is still pending).
namespace ObneTo
{
    public class frmRegister : Form { }
    public class frmOwnerRecovery : Form { }
    public class frmStaffEntry : Form { }
    public class frmSyllabus : Form { }
    public class frmFaceRecognition : Form { }
}

namespace ObneTo.Forms
{
}

namespace ZenneLor
{
    public class frmExamSetup : Form { }
    public class frmResult : Form { }
    public class frmPayrollReports : Form { }
    public class frmRouteSetup : Form { }
    public class frmExperienceCertificate : Form { }
    public class frmSchoolLetterPad : Form { }
    public class frmIdCard : Form { }
    public class frmBookEntry : Form { }
    public class frmHostelEntry : Form { }
    public class frmHostelReports : Form { }
}
