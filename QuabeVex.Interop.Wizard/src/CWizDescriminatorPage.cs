/*
 * Lets the user choose, for each proxied call that has aliases, a field that tells its forms apart
 * and that field's value in every form. FindCalls fills the shared calls list from the wizard's
 * CWizConfig and must run before the page is shown, because the VisibleChanged handler builds the
 * call list from it and selects the first entry. Selecting a call refills the field combo and the
 * form list and preselects the field that matches the call's existing discriminator. Choosing a
 * field stores a new discriminator on the call, and the text box reads and writes the selected
 * form's value. OnNextClick keeps the user here until every call and form is complete.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.IO;
using QuabeVex.FendeTro;
using QuabeVex.Interop.DB;

namespace QuabeVex.Interop.Wizard
{
	/// <summary>
	/// Wizard page shown after the CALL page when a chosen CALL has aliases (forms whose group items
	/// hold objects at different places): the user picks, for each such CALL, the field that tells
	/// the forms apart and the value that field has in each form.
	/// </summary>
	public class CWizDescriminatorPage : FendeTroIntPage
	{
		/// <summary>
		/// Strings for labels, headings and messages are looked up in the current thread's culture,
		/// captured once when the page is created.
		/// </summary>
		private ResourceManager resources = new ResourceManager(typeof(CWizDescriminatorPage));
		private CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
		private ListBox lstCalls = new ListBox();
		private ComboBox comboField = new ComboBox();
		private ListBox lstForms = new ListBox();
		private TextBox txtValue = new TextBox();
		private ArrayList calls = new ArrayList();	// the proxied calls that have aliases

		public CWizDescriminatorPage(FendeTroDlg wizard)
		{
			Parent = wizard;
			HelpID = 131179;
			HelpPath = Path.Combine(FendeTroDlg.GetCOBOLBin(), "dsiopwz.hlp");
			HeadingText = resources.GetString("IDS_HEADER", ci);
			SubHeadingText = resources.GetString("IDS_SUBHEADER", ci);

			// Each label sits 18 pixels above the control it names, with the same left edge and
			// width.
			AddLabel("IDS_CALLS", 24, 68, 210);
			lstCalls.Bounds = new Rectangle(24, 86, 210, 95);
			lstCalls.SelectedIndexChanged += new EventHandler(lstCalls_SelectedIndexChanged);
			AddLabel("IDS_FIELD", 246, 68, 227);
			comboField.Bounds = new Rectangle(246, 86, 227, 21);
			comboField.DropDownStyle = ComboBoxStyle.DropDownList;
			comboField.SelectedIndexChanged += new EventHandler(comboField_SelectedIndexChanged);
			AddLabel("IDS_FORMS", 24, 192, 300);
			lstForms.Bounds = new Rectangle(24, 210, 300, 95);
			lstForms.SelectedIndexChanged += new EventHandler(lstForms_SelectedIndexChanged);
			AddLabel("IDS_VALUE", 336, 192, 137);
			txtValue.Bounds = new Rectangle(336, 210, 137, 20);
			txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
			Controls.AddRange(new Control[] { lstCalls, comboField, lstForms, txtValue });
			VisibleChanged += new EventHandler(CWizDescriminatorPage_VisibleChanged);
		}

		/// <summary>
		/// Labels are a fixed 16 pixels high; the caller gives position and width.
		/// </summary>
		private void AddLabel(string strKey, int x, int y, int width)
		{
			Label lbl = new Label();
			lbl.Text = resources.GetString(strKey, ci);
			lbl.Bounds = new Rectangle(x, y, width, 16);
			Controls.Add(lbl);
		}

		/// <summary>
		/// Collects the proxied calls of the discovered programs that have aliases; true if any.
		/// </summary>
		public bool FindCalls()
		{
			// Clearing first lets FindCalls run again without duplicating entries.
			calls.Clear();
			// The wizard's UserData must be a CWizConfig; any other parent or data makes the
			// as-casts yield null and the next member access throw.
			CWizConfig config = (Parent as FendeTroDlg).UserData as CWizConfig;
			IEnumerator iter = config.Application.Assembly.GetCallsEnumerator();
			// A null enumerator yields an empty list and a false result.
			while (iter != null && iter.MoveNext())
			{
				CallSignature call = iter.Current as CallSignature;
				// Only calls that are both aliased and proxied need a discriminator.
				if (call.HasAlias && call.IsProxied)
					calls.Add(call);
			}
			return calls.Count > 0;
		}

		private CallSignature SelectedCall
		{
			get
			{
				// Null when no call is selected, which every handler below checks for.
				SignatureParentAndNameDisplay item = lstCalls.SelectedItem as SignatureParentAndNameDisplay;
				return item == null ? null : item.Signature;
			}
		}

		private void CWizDescriminatorPage_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// Rebuilt on every showing so the result of a new FindCalls appears; selecting
				// index 0 raises lstCalls_SelectedIndexChanged to fill the other controls.
				lstCalls.Items.Clear();
				foreach (CallSignature call in calls)
					lstCalls.Items.Add(new SignatureParentAndNameDisplay(call));
				if (lstCalls.Items.Count > 0)
					lstCalls.SelectedIndex = 0;
			}
		}

		// Lists the call's parameters and their subordinate items, and its forms.
		private void lstCalls_SelectedIndexChanged(object sender, EventArgs e)
		{
			CallSignature call = SelectedCall;
			// Both lists are cleared before the null check, so with no call selected they stay
			// empty.
			comboField.Items.Clear();
			lstForms.Items.Clear();
			if (call == null)
				return;
			// Depth-first: a group item is listed before its subordinate items, e.g. group A with
			// children B and C gives A, B, C.
			AddFields(call.GetParameterEnumerator());
			// An item matches when it has the same top-level ancestor, the same length and the
			// same offset within that ancestor as the stored discriminator; setting SelectedItem
			// raises comboField_SelectedIndexChanged, which assigns the call a new discriminator
			// for that field.
			foreach (ParameterNameAndTypeDisplay item in comboField.Items)
				if (call.Discriminator != null && call.Discriminator.DiscriminatorField == item.Parameter.UltimateAncestor()
					&& call.Discriminator.LengthDiscriminator == item.Parameter.Length
					&& call.Discriminator.StartDiscriminator == item.Parameter.UltimateAncestor().Locate(item.Parameter))
				{
					comboField.SelectedItem = item;
					break;
				}
			// The call itself is the first form, followed by each alias; selecting index 0 then
			// shows its value.
			lstForms.Items.Add(new SignatureParentAndNameDisplay(call));
			IEnumerator aliases = call.GetAliases();
			while (aliases.MoveNext())
				lstForms.Items.Add(new SignatureParentAndNameDisplay(aliases.Current as CallSignature));
			lstForms.SelectedIndex = 0;
		}

		private void AddFields(IEnumerator parameters)
		{
			while (parameters != null && parameters.MoveNext())
			{
				Parameter p = parameters.Current as Parameter;
				// Object references are not offered as fields, but their children are still
				// visited.
				if (p.CobType != COBOL_TYPE.I2T_object_reference)
					comboField.Items.Add(new ParameterNameAndTypeDisplay(p));
				AddFields(p.GetChildren());
			}
		}

		private void comboField_SelectedIndexChanged(object sender, EventArgs e)
		{
			ParameterNameAndTypeDisplay item = comboField.SelectedItem as ParameterNameAndTypeDisplay;
			if (item != null && SelectedCall != null)
			{
				// Every field change replaces the call's discriminator with a fresh one built for
				// that call.
				SignatureDiscriminator disc = new SignatureDiscriminator(SelectedCall);
				disc.DiscriminatorField = item.Parameter;
				SelectedCall.Discriminator = disc;
			}
		}

		private void lstForms_SelectedIndexChanged(object sender, EventArgs e)
		{
			SignatureParentAndNameDisplay item = lstForms.SelectedItem as SignatureParentAndNameDisplay;
			if (item != null)
				txtValue.Text = item.Signature.GetDiscriminatorValue() as string;
		}

		private void txtValue_TextChanged(object sender, EventArgs e)
		{
			SignatureParentAndNameDisplay item = lstForms.SelectedItem as SignatureParentAndNameDisplay;
			if (item != null)
				item.Signature.SetDiscriminatorValue(txtValue.Text);
		}

		/// <summary>
		/// Stays on the page until every call has its field and every form a value.
		/// </summary>
		public override FendeTroPage OnNextClick()
		{
			foreach (CallSignature call in calls)
			{
				string strCall = new SignatureParentAndNameDisplay(call).ToString();
				// Calls are checked in list order and only the first missing field or value is
				// reported.
				if (call.Discriminator == null)
					return Refuse(String.Format(resources.GetString("IDS_NO_FIELD", ci), strCall));
				// The forms are the call followed by its aliases, the same order lstForms shows.
				ArrayList forms = new ArrayList();
				forms.Add(call);
				IEnumerator aliases = call.GetAliases();
				while (aliases.MoveNext())
					forms.Add(aliases.Current);
				foreach (CallSignature form in forms)
				{
					string strValue = form.GetDiscriminatorValue() as string;
					// A null or empty value counts as missing.
					if (strValue == null || strValue == "")
						return Refuse(String.Format(resources.GetString("IDS_NO_VALUE", ci), strCall));
				}
			}
			return NextPage;
		}

		private FendeTroPage Refuse(string strMsg)
		{
			MessageBox.Show(strMsg, resources.GetString("IDS_INFORMATION", ci), MessageBoxButtons.OK, MessageBoxIcon.Information);
			// Returning this page rather than another keeps the wizard where it is.
			return this;
		}
	}
}
