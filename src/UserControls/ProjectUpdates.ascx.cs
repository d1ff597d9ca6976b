/*
 * Shows one project update with its comment list and lets a signed-in user add a comment.
 * Assigning UpdateId stores it in a hidden field and reloads comments and update details right
 * away. Page_Load does the same load on the first request, but only when UpdateId is nonzero and
 * CurProject is already set. CurProject, Comments, UpdateInfo and ShowTime live in ViewState so
 * they survive postbacks, and the CurProject and UpdateInfo setters also fill their labels.
 * IsShowUpdate decides whether a backer-only update may be shown to the current user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using QuasaLia.WADAL.Projects;
using QuasaLia.WAModel.Projects;
using System.Data;
using WACommon.Web;
using QuasaLia.WAModel.ViewModels;
using System.Web.UI.HtmlControls;


public partial class UserControls_ProjectUpdates : System.Web.UI.UserControl
{
    private QuasaLia.WADAL.Projects.Project _projectDal = new QuasaLia.WADAL.Projects.Project();
    private QuasaLia.WADAL.Projects.ProjectUpdate _projectUptDal = new QuasaLia.WADAL.Projects.ProjectUpdate();
    private QuasaLia.WADAL.Projects.UpdateComments _proCmtDal = new QuasaLia.WADAL.Projects.UpdateComments();
    private QuasaLia.WADAL.Projects.ProjectBack dalBack = new QuasaLia.WADAL.Projects.ProjectBack();
    #region Properties
    /// <summary>
    /// An empty hidden field reads as 0. Setting the value calls InitDataSource, which queries the
    /// database and throws a 404 HttpException if no update matches.
    /// </summary>
    public int UpdateId { get { if (hfUpdateID.Value == null || hfUpdateID.Value == string.Empty) return 0; return int.Parse(hfUpdateID.Value); } set { hfUpdateID.Value = value.ToString(); InitDataSource(); } }
    //项目更新包含的信息
    public ProjectViewModel CurProject
    {
        get { return this.ViewState["CurProject"] == null ? null : (ProjectViewModel)this.ViewState["CurProject"]; }
        set
        {
            this.ViewState["CurProject"] = value;
            // CurProject is read back after it is stored in ViewState, so the photo uses the new
            // value. The value must not be null, because the next lines dereference it.
            imgProjectPhoto140X105.ImageUrl = Utility.GetProjectPhoto(CurProject, "140x105");
            lblProjectCategory.Text = HttpUtility.HtmlEncode(value.CategoryName);
            lblProjectLocation.Text = HttpUtility.HtmlEncode(value.Location);
        }
    }
    public DataTable Comments
    {
        get { return this.ViewState["Comments"] == null ? null : (DataTable)this.ViewState["Comments"]; }
        set { this.ViewState["Comments"] = value; }
    }
    public UpdateViewModel UpdateInfo
    {
        get { return this.ViewState["UpdateInfo"] == null ? null : (UpdateViewModel)this.ViewState["UpdateInfo"]; }
        private set
        {
            this.ViewState["UpdateInfo"] = value;
            // A null value is stored, but the labels keep whatever they showed before.
            if (value == null) return;
            lblUpdateTime.Text = UpdateInfo.UpdateTime.ToString("yyyy年MM月dd日");

            imgUserPhoto.ImageUrl = UpdateInfo.UserPhoto == null || UpdateInfo.UserPhoto == "" ? "../images/User_Default_220_220.jpg" : Utility.GetPictureUrl(UpdateInfo.UserPhoto, "25x25");

            lblUpdateSequence.Text = UpdateInfo.Sequence.ToString();

            if (UpdateInfo.ShowContentBrief)
            {
                // Brief mode shows a summary of the content with a limit of 250; otherwise the
                // whole content is shown.
                lblUpdateContent.Text = Utility.GetContentSummary(UpdateInfo.UpdateContent, 250, true);
            }
            else
            {
                lblUpdateContent.Text = UpdateInfo.UpdateContent;
            }
            hylUpdateTitle.Text = HttpUtility.HtmlEncode(UpdateInfo.UpdateTitle);
            hylUpdateTitle.NavigateUrl = "../Project/ProjectDetail.aspx?ProjectID=" + UpdateInfo.ProjectId + "&tab=update";
        }
    }

    public DateTime ShowTime
    {
        get
        {
            if (this.ViewState["ShowTime"] == null) return DateTime.MinValue;
            // The DateTime is stored as is but read back by parsing its string form.
            // DateTime.MinValue means it was never set.
            return DateTime.Parse(this.ViewState["ShowTime"].ToString());
        }
        set
        {
            this.ViewState["ShowTime"] = value;
        }
    }

    public string ItemType { get; set; }

    public SysUser CurrentUser
    {
        get
        {
            if (Session["User_Session_key"] == null)
                return null;
            return Session["User_Session_key"] as SysUser;
        }
    }

    public bool CurrentUserIsBacker
    {
        get
        {
            if (CurrentUser == null) return false;
            // Returns true when the user has any backing row for this project, or owns it. For
            // example, with no backing rows but ProjectUserId equal to the user's id, it returns
            // true.
            if (dalBack.GetList("ProjectID=" + CurProject.ProjectId + " and  UserID=" + CurrentUser.UserId).Tables[0].Rows.Count <= 0 && (CurProject.ProjectUserId == null || CurProject.ProjectUserId != CurrentUser.UserId))
                return false;
            return true;
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {        
        // On postbacks the data comes from ViewState instead, and the comment handler reloads it
        // itself.
        if (!IsPostBack && UpdateId != 0 && CurProject != null)
        {
            InitDataSource();
        }
    }

    private void InitDataSource()
    {
        int totalcount = 0;
        // totalcount receives the comment count that litCount displays.
        this.Comments = _proCmtDal.GetTableList(3, "UpdateId=" + UpdateId, out totalcount);
        repComments.DataSource = Comments;
        repComments.DataBind();
        litCount.Text = totalcount.ToString();
        //更新信息
        UpdateInfo = _projectUptDal.GetUpdateInfoById(UpdateId);
        if (UpdateInfo == null)
        {
            throw new HttpException(404, "没有找到记录");
        }
    }

    protected void btnSubmitComment_Click(object sender, EventArgs e)
    {
        SysUser user = Session["User_Session_key"] as SysUser;
        if (user != null)
        {
            QuasaLia.WAModel.Projects.UpdateComments model = new QuasaLia.WAModel.Projects.UpdateComments();
            model.CommentContent = txtComment.Text;
            model.CreatedTime = DateTime.Now;
            // The comment is flagged as the owner's when the poster's id equals the project's
            // owner id. This needs CurProject from ViewState.
            if (CurrentUser != null && CurrentUser.UserId == CurProject.ProjectUserId && CurProject.ProjectUserId != null)
                model.IsProjectOwner = true;
            else
                model.IsProjectOwner = false;
            model.UpdateID = UpdateId;
            model.UserID = user.UserId;
            model.UserNickName = user.DisplayName;
            _proCmtDal.Add(model);
            // Reloads the data so the new comment and the updated count appear, then clears the
            // input box.
            InitDataSource();
            txtComment.Text = string.Empty;

        }
    }
    protected void repComments_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        DataRowView drv = e.Item.DataItem as DataRowView;
        // The column is parsed from its string form. Owner comments get the "hover" class on the
        // itemLi element, which the item template must contain.
        if (bool.Parse(drv["IsProjectOwner"].ToString()))
        {
            HtmlControl li = e.Item.FindControl("itemLi") as HtmlControl;
            li.Attributes.Add("class", "hover");
        }
    }
    /// <summary>
    /// 检测信息展示
    /// </summary>
    /// <param name="update">项目更新信息</param>
    /// <returns></returns>
    public bool IsShowUpdate(UpdateViewModel update)
    {
        // Updates are visible unless the backer-only check below turns visibility off.
        bool result = true;
        //主要检测是否是只限支持者查看，如果是，则把主要权限问题检测掉
        if (update.OnlyBacker)
        {
            //检测用户是否存在有效的支持
            if (CurrentUser != null && CurrentUser.IsAuthenticated)
            {
                // Only backing records with status Wait or Arrived count as valid support.
                // Anonymous or unauthenticated users fail the check outright.
                if (dalBack.GetModelList("ProjectID=" + update.ProjectId
                    + " AND UserID=" + CurrentUser.UserId
                    + " AND (Status='" + BackStatus.Wait.ToString()
                    + "' or Status='" + BackStatus.Arrived.ToString() + "')").Count <= 0)
                    result = false;
            }
            else result = false;
        }

        //检测是否是项目创建人
        if (CurrentUser != null && update.ProjectOwnerId == CurrentUser.UserId)
            result = true;

        // The owner check above runs last, so the project owner always sees the update, even when
        // the backer check failed.
        return result;
    }
}
