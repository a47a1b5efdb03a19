using System;
using System.Web.UI;

// Base of every page: PageLoad runs on every load of the page.
public class BasePage : Page
{
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        PageLoad(this, e);
    }

    protected virtual void PageLoad(object sender, EventArgs e)
    {
    }
}

// Namespaces the pages import that hold nothing of their own.
namespace OTN.Library.Common { }
namespace OTN.Library.Common.Resources { }
namespace OTN.Library.Common.Languages { }
namespace OTN.Library.ExceptionManager { }
namespace OTN.Library.DataAccess { }
namespace QLTour.Library.Member { }
namespace DRAVATRO.Library.Common { }
namespace DevExpress.Web.ASPxClasses { }
namespace DevExpress.Utils { }
