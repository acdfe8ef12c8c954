/*
 * A fixed-size dialog that builds a translation e-mail from the user's name and sender address,
 * then sends it on OK. The caller sets cultInfo and Attachment before showing it. When it becomes
 * visible, it fills in the subject, the attachment label and the read-only body. Editing the name
 * or From box rebuilds the body. Closing with Send validates the fields, sends through
 * System.Web.Mail to the SMTP server named in studio settings, and cancels the close on any
 * failure.
 */
namespace PrivaRia.Studio.Tools.Translator
{
	using System;
	using System.Globalization;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class Postman : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.TextBox txtBName;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox gbMail;
		private System.Windows.Forms.Label lbSubjectCaption;
		private System.Windows.Forms.Label lbToCaption;
		private System.Windows.Forms.TextBox txtbFrom;
		private System.Windows.Forms.Label lbFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lbBody;
		private System.Windows.Forms.Label lbInfo;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label lblAttachmentCaption;
		private System.Windows.Forms.Label lblAttachment;
		private System.Windows.Forms.TextBox txtbBody;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Target culture of the translation. Its EnglishName appears in the body and the subject,
		/// so it must be set before the dialog is shown.
		/// </summary>
		public System.Globalization.CultureInfo cultInfo;
		/// <summary>
		/// Path of the file that is attached to the mail and shown in the attachment label.
		/// </summary>
		public string Attachment;

		public Postman()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Postman));
			this.gbMail = new System.Windows.Forms.GroupBox();
			this.txtbBody = new System.Windows.Forms.TextBox();
			this.lblAttachment = new System.Windows.Forms.Label();
			this.lblAttachmentCaption = new System.Windows.Forms.Label();
			this.lblSubject = new System.Windows.Forms.Label();
			this.lbBody = new System.Windows.Forms.Label();
			this.lblTo = new System.Windows.Forms.Label();
			this.lbSubjectCaption = new System.Windows.Forms.Label();
			this.lbToCaption = new System.Windows.Forms.Label();
			this.txtbFrom = new System.Windows.Forms.TextBox();
			this.lbFrom = new System.Windows.Forms.Label();
			this.txtBName = new System.Windows.Forms.TextBox();
			this.lbName = new System.Windows.Forms.Label();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lbInfo = new System.Windows.Forms.Label();
			this.gbMail.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbMail
			// 
			this.gbMail.Controls.Add(this.txtbBody);
			this.gbMail.Controls.Add(this.lblAttachment);
			this.gbMail.Controls.Add(this.lblAttachmentCaption);
			this.gbMail.Controls.Add(this.lblSubject);
			this.gbMail.Controls.Add(this.lbBody);
			this.gbMail.Controls.Add(this.lblTo);
			this.gbMail.Controls.Add(this.lbSubjectCaption);
			this.gbMail.Controls.Add(this.lbToCaption);
			this.gbMail.Controls.Add(this.txtbFrom);
			this.gbMail.Controls.Add(this.lbFrom);
			this.gbMail.Controls.Add(this.txtBName);
			this.gbMail.Controls.Add(this.lbName);
			this.gbMail.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gbMail.Location = new System.Drawing.Point(0, 0);
			this.gbMail.Name = "gbMail";
			this.gbMail.Size = new System.Drawing.Size(388, 249);
			this.gbMail.TabIndex = 0;
			this.gbMail.TabStop = false;
			this.gbMail.Text = "Mail";
			// 
			// txtbBody
			// 
			this.txtbBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtbBody.Location = new System.Drawing.Point(76, 100);
			this.txtbBody.Multiline = true;
			this.txtbBody.Name = "txtbBody";
			this.txtbBody.ReadOnly = true;
			this.txtbBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtbBody.Size = new System.Drawing.Size(296, 96);
			this.txtbBody.TabIndex = 25;
			this.txtbBody.Text = "";
			// 
			// lblAttachment
			// 
			this.lblAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lblAttachment.Location = new System.Drawing.Point(100, 200);
			this.lblAttachment.Name = "lblAttachment";
			this.lblAttachment.Size = new System.Drawing.Size(266, 40);
			this.lblAttachment.TabIndex = 24;
			this.lblAttachment.Text = "CDI Translation";
			// 
			// lblAttachmentCaption
			// 
			this.lblAttachmentCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lblAttachmentCaption.Location = new System.Drawing.Point(16, 200);
			this.lblAttachmentCaption.Name = "lblAttachmentCaption";
			this.lblAttachmentCaption.Size = new System.Drawing.Size(77, 13);
			this.lblAttachmentCaption.TabIndex = 23;
			this.lblAttachmentCaption.Text = "Attachment :";
			// 
			// lblSubject
			// 
			this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lblSubject.Location = new System.Drawing.Point(76, 82);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(216, 13);
			this.lblSubject.TabIndex = 22;
			this.lblSubject.Text = "CDI Translation";
			// 
			// lbBody
			// 
			this.lbBody.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lbBody.Location = new System.Drawing.Point(16, 100);
			this.lbBody.Name = "lbBody";
			this.lbBody.Size = new System.Drawing.Size(44, 13);
			this.lbBody.TabIndex = 21;
			this.lbBody.Text = "Body:";
			// 
			// lblTo
			// 
			this.lblTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lblTo.Location = new System.Drawing.Point(76, 64);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(216, 13);
			this.lblTo.TabIndex = 20;
			this.lblTo.Text = "translations@mail.example";
			// 
			// lbSubjectCaption
			// 
			this.lbSubjectCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lbSubjectCaption.Location = new System.Drawing.Point(16, 81);
			this.lbSubjectCaption.Name = "lbSubjectCaption";
			this.lbSubjectCaption.Size = new System.Drawing.Size(54, 13);
			this.lbSubjectCaption.TabIndex = 17;
			this.lbSubjectCaption.Text = "Subject";
			// 
			// lbToCaption
			// 
			this.lbToCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lbToCaption.Location = new System.Drawing.Point(16, 62);
			this.lbToCaption.Name = "lbToCaption";
			this.lbToCaption.Size = new System.Drawing.Size(32, 13);
			this.lbToCaption.TabIndex = 13;
			this.lbToCaption.Text = "To:";
			// 
			// txtbFrom
			// 
			this.txtbFrom.Location = new System.Drawing.Point(76, 40);
			this.txtbFrom.Name = "txtbFrom";
			this.txtbFrom.Size = new System.Drawing.Size(296, 20);
			this.txtbFrom.TabIndex = 12;
			this.txtbFrom.Text = "";
			this.txtbFrom.TextChanged += new System.EventHandler(this.txtbFrom_TextChanged);
			// 
			// lbFrom
			// 
			this.lbFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lbFrom.Location = new System.Drawing.Point(16, 43);
			this.lbFrom.Name = "lbFrom";
			this.lbFrom.Size = new System.Drawing.Size(38, 13);
			this.lbFrom.TabIndex = 11;
			this.lbFrom.Text = "From:";
			// 
			// txtBName
			// 
			this.txtBName.Location = new System.Drawing.Point(76, 19);
			this.txtBName.Name = "txtBName";
			this.txtBName.Size = new System.Drawing.Size(296, 20);
			this.txtBName.TabIndex = 1;
			this.txtBName.Text = "";
			this.txtBName.TextChanged += new System.EventHandler(this.txtbFrom_TextChanged);
			// 
			// lbName
			// 
			this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(161)));
			this.lbName.Location = new System.Drawing.Point(16, 24);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(46, 13);
			this.lbName.TabIndex = 0;
			this.lbName.Text = "Name:";
			// 
			// btnSend
			// 
			this.btnSend.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSend.Image = ((System.Drawing.Image)(resources.GetObject("btnSend.Image")));
			this.btnSend.Location = new System.Drawing.Point(219, 263);
			this.btnSend.Name = "btnSend";
			this.btnSend.TabIndex = 1;
			this.btnSend.Text = "Send";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(306, 262);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// lbInfo
			// 
			this.lbInfo.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lbInfo.ForeColor = System.Drawing.Color.LightSlateGray;
			this.lbInfo.Location = new System.Drawing.Point(2, 265);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(199, 18);
			this.lbInfo.TabIndex = 3;
			this.lbInfo.Text = "This is the e-mail you\'ll send.";
			this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Postman
			// 
			this.AcceptButton = this.btnSend;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(388, 290);
			this.Controls.Add(this.lbInfo);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.gbMail);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Postman";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Send translation";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Postman_Closing);
			this.VisibleChanged += new System.EventHandler(this.Postman_VisibleChanged);
			this.gbMail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ChangeBody()
		{
			// Until a culture is set, the body keeps its previous text, which is empty at first.
			if(this.cultInfo != null)
			{
				this.txtbBody.Text = 
					"Hello," + 
					"\r\nMy name is " + this.txtBName.Text + 
					" and i translated CDInterface Studio in " + this.cultInfo.EnglishName + "." +
					"\r\n\r\nRegards, " +
					"\r\n" + this.txtBName.Text + 
					"\r\n" + this.txtbFrom.Text;
			}
		}

		/// <summary>
		/// Both txtBName and txtbFrom route TextChanged here, so typing in either box rewrites the
		/// whole body.
		/// </summary>
		private void txtbFrom_TextChanged(object sender, System.EventArgs e)
		{
			this.ChangeBody();
		}

		private void Postman_VisibleChanged(object sender, System.EventArgs e)
		{
			// VisibleChanged also fires when the dialog hides. Refreshing only on show picks up
			// any cultInfo and Attachment set after construction.
			if(this.Visible)
			{
				this.ChangeBody();
				this.lblSubject.Text = "CDI Translation: " + this.cultInfo.EnglishName;
				this.lblAttachment.Text = this.Attachment;
			}
		}

		/// <summary>
		/// Checks run in order: name, From, then connection, then the send itself. A failed check
		/// sets e.Cancel, which keeps the dialog open with its input.
		/// </summary>
		private void Postman_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel leaves DialogResult as Cancel, so the dialog closes with no checks and
			// nothing sent.
			if(this.DialogResult == DialogResult.OK)
			{
				if(this.txtBName.Text == "")
				{
					MessageBox.Show(this, "'Name' can NOT be empty.", "Empty field", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
					return;
				}
				else
				{
					if(this.txtbFrom.Text == "")
					{
						MessageBox.Show(this, "'From' can NOT be empty.", "Empty field", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Cancel = true;
						return;
					}
				}

				if(!InternetCS.IsConnectedToInternet())
				{
					MessageBox.Show(this, "Please , connect with the internet and try again.", "Internet Connection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
					return;
				}

				try
				{
					this.Cursor = Cursors.WaitCursor;

					System.Web.Mail.MailMessage postman = new System.Web.Mail.MailMessage();
					postman.From = this.txtbFrom.Text;
					postman.To = "translations@mail.example";
					// The subject and body come from what the dialog displays, so the mail matches
					// what the user saw.
					postman.Subject = this.lblSubject.Text;
					postman.Body = this.txtbBody.Text;
					postman.Attachments.Add(new System.Web.Mail.MailAttachment(this.Attachment));

					// The server is read from settings on every send and stored in the static
					// SmtpServer property before Send uses it.
					System.Web.Mail.SmtpMail.SmtpServer = StudioSettings.Get("SmtpServer");
					System.Web.Mail.SmtpMail.Send(postman);
				}
				catch(System.Web.HttpException ex)
				{
					// A mail server out of reach, or one that refuses the message, keeps the
					// dialog open like a failed check.
					MessageBox.Show(this, "The translation could not be sent: " + ex.Message, "Send", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					e.Cancel = true;
				}
				finally
				{
					// Restores the cursor whether the send succeeded or threw.
					this.Cursor = Cursors.Default;
				}
			}
		}
	}
}
