/*
 * Drives each dialog of the dialog service the way the shared code does. A test calls a Show
 * method, which returns a task, then pumps the host main queue until the dialog appears. It acts
 * on the dialog's views or buttons, then waits on the task for the value the dialog produced. The
 * constructor resets the device and launches the app, and xunit builds a new instance per test, so
 * each test gets a fresh device and a fresh service lookup. The dialog must be fetched with Shown
 * before it is pressed, and the task is read through Wait, which runs the main queue until the
 * task has completed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using TalleVio.Droid;
using TalleVio.Interfacce;
using DependencyService = Xamarin.Forms.DependencyService;
using Xunit;
using AlertDialog = Android.App.AlertDialog;

namespace TalleVio.Tests
{
    // The dialogs of PlatformDialogService, reached as the shared code does, through DependencyService.
    public class DialogsTests
    {
        readonly IDialogService svc;
        /// <summary>
        /// The service is looked up only after HostFixture.Start has reset the device and launched
        /// the app through its launcher.
        /// </summary>
        public DialogsTests() { HostFixture.Start(); svc = DependencyService.Get<IDialogService>(); }

        /// <summary>
        /// Finds a view by id inside the dialog's custom content view. Views of the built-in
        /// layout, such as the message text, are found with the dialog's own FindViewById instead,
        /// as the Alert test does.
        /// </summary>
        static T V<T>(AlertDialog d, int id) where T : Android.Views.View => d.View.FindViewById<T>(id);

        /// <summary>
        /// Each row gives the Show method to call, the title and theme resource the dialog must
        /// carry, the button to press and the boolean the task should yield. The two confirmation
        /// rows show that Positive yields true and Negative yields false.
        /// </summary>
        [Theory]
        [InlineData("errore", "Errore!", Resource.Style.MyAlertDialogErrore, DialogButtonType.Positive, true)]
        [InlineData("successo", "Successo!", Resource.Style.MyAlertDialogSuccesso, DialogButtonType.Positive, true)]
        [InlineData("avviso", "Avviso!", Resource.Style.MyAlertDialog, DialogButtonType.Positive, true)]
        [InlineData("info", "Info", Resource.Style.MyAlertDialogInfo, DialogButtonType.Positive, true)]
        [InlineData("conferma", "Conferma?", Resource.Style.MyAlertDialogWarning, DialogButtonType.Positive, true)]
        [InlineData("conferma", "Conferma?", Resource.Style.MyAlertDialogWarning, DialogButtonType.Negative, false)]
        public void Alert_TitleStyleAndResult(string kind, string title, int style, DialogButtonType button, bool expected)
        {
            // Picks the Show method by kind. The error call is the one that passes true as its
            // last argument, and the error row is the one whose message font is checked.
            var t = kind switch
            {
                "errore" => svc.ShowErrore("msg", "OK", true), "successo" => svc.ShowSuccesso("msg", "OK", false),
                "avviso" => svc.ShowAvviso("msg", "OK", false), "info" => svc.ShowInfo("msg", "OK", false), _ => svc.ShowConferma("msg", "SI", "NO", false)
            };
            var d = HostFixture.Shown();
            // Title, theme and message are compared as one tuple, so a failure reports all three
            // values at once.
            Assert.Equal((title, style, "msg"), (d.Title, d.ThemeResId, d.FindViewById<TextView>(Android.Resource.Id.Message).Text));
            // A dialog that is not cancelable ignores the back key and outside touches, so the
            // test closes it with a button.
            Assert.False(d.Cancelable);
            // GetButton returns null for a button the dialog does not have, so a Negative button
            // must exist exactly for the confirmation kind.
            Assert.Equal(kind == "conferma", d.GetButton((int)DialogButtonType.Negative) != null);
            // Only the error dialog is expected to show its message in a monospace face at size
            // 12.
            if (kind == "errore") Assert.Equal((Android.Graphics.Typeface.Monospace, 12f), (d.FindViewById<TextView>(Android.Resource.Id.Message).Typeface, d.FindViewById<TextView>(Android.Resource.Id.Message).TextSize));
            d.Press(button);
            // Pressing the button must both complete the task with the row's value and dismiss the
            // dialog.
            Assert.Equal(expected, HostFixture.Wait(t));
            Assert.False(d.IsShowing);
        }

        [Fact]
        public void Progress_ShowsMessage_AndClosesEvenWhenNullOrClosed()
        {
            // The progress dialog comes back as a plain object rather than a task. The test
            // expects it to be an AlertDialog that is already showing and not cancelable, with the
            // text in its own message view.
            var p = svc.ShowProgressDialog("Attendere");
            var d = Assert.IsAssignableFrom<AlertDialog>(p);
            Assert.True(d.IsShowing && !d.Cancelable);
            Assert.Equal("Attendere", V<TextView>(d, Resource.Id.ProgressDialogTestoMessaggio).Text);
            svc.CloseProgressDialog(p);
            Assert.False(d.IsShowing);
            // A second close finds the dialog already dismissed, and a null handle must be
            // accepted too; neither call may throw.
            svc.CloseProgressDialog(p);
            svc.CloseProgressDialog(null);
            // Runs anything the close calls posted to the main queue, so a failure there still
            // surfaces inside this test.
            AndroidHost.RunMainLoop();
        }

        /// <summary>
        /// The list holds four entries and index 2 is preselected. With no query and no click,
        /// Positive returns 2. The query matches the second and fourth entries regardless of case,
        /// so row 1 of the filtered list is the fourth entry and the result is 3, its index in the
        /// full list, not 1. Negative returns -1 even after a click.
        /// </summary>
        [Theory]
        [InlineData(null, -1, DialogButtonType.Positive, 2)]
        [InlineData("mario", 1, DialogButtonType.Positive, 3)]
        [InlineData("mario", 0, DialogButtonType.Negative, -1)]
        public void Select_DefaultFilteredClickAndCancel(string query, int row, DialogButtonType button, int expected)
        {
            // The third argument is the preselected index, read back as the list's checked
            // position.
            var t = svc.ShowSelect("Cliente", new List<string> { "Rossi Luca", "Bianchi Mario", "Verdi Anna", "Mario Neri" }, 2);
            var d = HostFixture.Shown();
            var list = V<ListView>(d, Resource.Id.id_dialogsearchableitems_listview);
            Assert.Equal(2, list.CheckedItemPosition);
            if (query != null)
            {
                V<SearchView>(d, Resource.Id.id_dialogsearchableitems_searchview).SetQuery(query, false);
                // SetQuery with submit false only changes the search text. The filtered rows are
                // read after the main queue has run.
                AndroidHost.RunMainLoop();
                Assert.Equal(new[] { "Bianchi Mario", "Mario Neri" }, Enumerable.Range(0, list.Count).Select(i => list.GetItemAtPosition(i).ToString()));
            }
            // Row is passed as both position and id, and it counts within the list as currently
            // shown, which is the filtered list when a query was set.
            if (row >= 0) list.PerformItemClick(null, row, row);
            d.Press(button);
            Assert.Equal(expected, HostFixture.Wait(t));
        }

        [Theory]
        [InlineData(new[] { "12", "Roma" }, new[] { "12", "Roma" })]
        [InlineData(new string[0], new[] { "", "" })]
        public void ListInfo_ShowsReadOnlyRows(string[] contents, string[] shown)
        {
            // Labels and contents pair by position. With an empty contents list there is still one
            // row per label, each with empty text, as the second row of data shows.
            var t = svc.ShowListInfo("Dati", new List<string> { "Codice", "Città" }, contents.ToList());
            var d = HostFixture.Shown();
            var rows = V<LinearLayout>(d, Resource.Id.linearContent);
            // Each child of the container is one row, with its label view and its content field.
            var fields = Enumerable.Range(0, rows.ChildCount).Select(i => rows.GetChildAt(i).FindViewById<EditText>(Resource.Id.content)).ToList();
            Assert.Equal("Città", rows.GetChildAt(1).FindViewById<TextView>(Resource.Id.label).Text);
            Assert.Equal(shown, fields.Select(f => f.Text));
            // Every content field must be neither enabled nor focusable, which keeps the rows
            // read-only.
            Assert.All(fields, f => Assert.False(f.Enabled || f.Focusable));
            d.Press(DialogButtonType.Positive);
            Assert.True(HostFixture.Wait(t));
        }

        [Theory]
        [InlineData("1.234,5", true, "1234,5", 1234.5)]
        [InlineData("", true, "", 0.0)]
        [InlineData("7", false, "7", null)]
        public void NumericInput_ReformatsTyping_EnterReturnsCancelGivesNull(string typed, bool enter, string shown, double? expected)
        {
            // The initial 12.5m is displayed as "12,5", with a comma as the decimal separator.
            var t = svc.ShowNumericInput("Quantità", 12.5m);
            var d = HostFixture.Shown();
            var txt = V<EditText>(d, Resource.Id.numeric_input_txt_input);
            Assert.Equal("12,5", txt.Text);
            // Setting the text reformats it at once: "1.234,5" becomes "1234,5", the dot dropped,
            // and Enter then returns 1234.5. An empty field with Enter returns 0. Back returns
            // null whatever was typed.
            txt.Text = typed;
            Assert.Equal(shown, txt.Text);
            // Enter is sent to the field as a key-down event. Back is the other way out here,
            // since this dialog is closed without pressing a button.
            if (enter) txt.DispatchKeyEvent(new KeyEvent(KeyEventActions.Down, Keycode.Enter)); else d.OnBackPressed();
            // The row holds double? because attribute arguments cannot be decimal constants, so
            // the cast brings it to the decimal? the task yields.
            Assert.Equal((decimal?)expected, HostFixture.Wait(t));
            Assert.False(d.IsShowing);
        }

        [Theory]
        [InlineData("conferma", "abc")]
        [InlineData("done", "abc")]
        [InlineData("annulla", null)]
        [InlineData("back", null)]
        public void StringInput_ConfirmDoneAndCancel(string how, string expected)
        {
            // The Positive button and the keyboard's Done action both return the edited text.
            // Negative and back both return null even though the text was changed.
            var t = svc.ShowStringInput("Nota", "iniziale");
            var d = HostFixture.Shown();
            var txt = V<EditText>(d, Resource.Id.string_input_txt_input);
            Assert.Equal("iniziale", txt.Text);
            txt.Text = "abc";
            switch (how)
            {
                case "conferma": d.Press(DialogButtonType.Positive); break;
                // OnEditorAction with Done is what the keyboard sends from its Done key.
                case "done": txt.OnEditorAction(ImeAction.Done); break;
                case "annulla": d.Press(DialogButtonType.Negative); break;
                default: d.OnBackPressed(); break;
            }
            Assert.Equal(expected, HostFixture.Wait(t));
        }

        [Theory]
        [InlineData("3.5", " L01 ", true, 3.5, "L01")]
        [InlineData(" ", "", true, 0.0, "")]
        [InlineData("3", "L", false, null, null)]
        public void QuantityAndLot(string qta, string lotto, bool confirm, double? expQta, string expLotto)
        {
            // On Positive the dialog returns the parsed quantity and the lot with surrounding
            // spaces trimmed. Here "3.5" with a dot comes back as 3.5, a blank quantity gives 0
            // and an empty lot stays empty. Negative returns null.
            var t = svc.ShowQuantitaLottoInput("Riga", 1, "X");
            var d = HostFixture.Shown();
            V<EditText>(d, Resource.Id.dialog_doc_riga_lotto_quantita).Text = qta;
            V<EditText>(d, Resource.Id.dialog_doc_riga_lotto_lotto).Text = lotto;
            d.Press(confirm ? DialogButtonType.Positive : DialogButtonType.Negative);
            var r = HostFixture.Wait(t);
            // On cancel r is null, and the null-conditional reads turn it into the pair (null,
            // null) the row expects.
            Assert.Equal(((decimal?)expQta, expLotto), (r?.decimale, r?.stringa));
        }

        [Theory]
        [InlineData(true, "", "", "0001-01-01", "9999-12-31")]
        [InlineData(false, "05/02/2024", "29/02/2024", "2024-02-05", "2024-02-29")]
        [InlineData(false, "abc", "29/02/2024", "0001-01-01", "2024-02-29")]
        public void DateRange_AllTypedAndUnparsable(bool all, string da, string a, string expDa, string expA)
        {
            // With a null second argument the end field starts at today's date. Both fields show
            // dd/MM/yyyy.
            var t = svc.ShowDateBetween(new DateTime(2024, 1, 10), null);
            var d = HostFixture.Shown();
            var check = V<CheckBox>(d, Resource.Id.tutti);
            var (txtDa, txtA) = (V<EditText>(d, Resource.Id.data_da), V<EditText>(d, Resource.Id.data_a));
            Assert.Equal(("10/01/2024", DateTime.Now.ToString("dd/MM/yyyy")), (txtDa.Text, txtA.Text));
            // Ticking the all box disables both fields, and the range becomes DateTime.MinValue to
            // DateTime.MaxValue. Typed dates come back as typed. An unparsable start falls back to
            // MinValue while the end keeps its typed value.
            if (all) { check.PerformClick(); Assert.False(txtDa.Enabled || txtA.Enabled); }
            else { txtDa.Text = da; txtA.Text = a; }
            d.Press(DialogButtonType.Positive);
            var r = HostFixture.Wait(t);
            // Only the Date part of each bound is compared, because DateTime.MaxValue carries a
            // time of day while the parsed expectation is midnight.
            Assert.Equal(new[] { DateTime.Parse(expDa).Date, DateTime.Parse(expA).Date }, r.Select(x => x.Date));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DateRange_CancelOrBack_GivesNull(bool back)
        {
            // Whether closed with Negative or with back, the range dialog yields null rather than
            // a pair of dates.
            var t = svc.ShowDateBetween(null, null);
            var d = HostFixture.Shown();
            if (back) d.OnBackPressed(); else d.Press(DialogButtonType.Negative);
            Assert.Null(HostFixture.Wait(t));
        }

        // The unlock box asks the unlock service (ZI_Cross) or sends a mail.
        [Theory]
        [InlineData("D01", true)]
        [InlineData("D99", false)]
        public void UnlockBox_AutomaticRequest(string ditta, bool known)
        {
            // The folder handed to the dialog holds ditte.txt, which lists the one known company
            // code.
            var dir = Directory.CreateDirectory(Path.Combine(AndroidHost.StorageRoot, "zicross")).FullName;
            File.WriteAllText(Path.Combine(dir, "ditte.txt"), "D01\n");
            // The true argument makes the automatic-request button available; the mail test passes
            // false and finds it hidden.
            var t = svc.ShowBoxPasswordSblocco("Richiedi il codice", ditta, "A1", "F1", "a@b.it", "ogg", "corpo", true, dir, "pwd");
            var d = HostFixture.Shown();
            var code = V<EditText>(d, Resource.Id.dialog_richiedi_password_txt_codice);
            // For the known code the field already holds a six-digit code when PerformClick
            // returns. For an unknown code an error dialog opens and the field stays empty.
            V<Button>(d, Resource.Id.dialog_richiedi_password_btn_richiedi_automatico).PerformClick();
            if (known)
            {
                Assert.Matches("^[0-9]{6}$", code.Text);
                d.Press(DialogButtonType.Positive);
                Assert.Equal(code.Text, HostFixture.Wait(t));
            }
            else
            {
                // Shown returns the newest dialog, the error box stacked over the unlock box.
                var err = HostFixture.Shown();
                Assert.Equal(("Errore!", "Il servizio non ha restituito nessuna password di sblocco"), (err.Title, err.FindViewById<TextView>(Android.Resource.Id.Message).Text));
                Assert.Equal("", code.Text);
                // Closing the error and running the queue lets the click's async handler end,
                // which xunit waits for; the unlock box's own task is left pending.
                err.Press(DialogButtonType.Positive);
                AndroidHost.RunMainLoop();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void UnlockBox_MailRequest_WithoutAutomatic_ThenCancelOrBack(bool back)
        {
            // With the automatic request off and an empty folder, the automatic button is Gone and
            // the label shows the first argument.
            var t = svc.ShowBoxPasswordSblocco("Richiedi il codice", "D01", "A1", "F1", "a@b.it", "Sblocco", "corpo", false, "", "pwd");
            var d = HostFixture.Shown();
            Assert.Equal(ViewStates.Gone, V<Button>(d, Resource.Id.dialog_richiedi_password_btn_richiedi_automatico).Visibility);
            Assert.Equal("Richiedi il codice", V<TextView>(d, Resource.Id.dialog_richiedi_password_label).Text);
            // The mail button starts a send intent of type message/rfc822, with the subject, the
            // body and the single address as a one-element recipients array.
            V<Button>(d, Resource.Id.dialog_richiedi_password_btn_richiedi).PerformClick();
            var mail = AndroidHost.StartedIntents.Last();
            Assert.Equal((Intent.ActionSend, "message/rfc822", "Sblocco", "corpo"), (mail.Action, mail.Type, mail.GetStringExtra(Intent.ExtraSubject), mail.GetStringExtra(Intent.ExtraText)));
            Assert.Equal(new[] { "a@b.it" }, mail.GetStringArrayExtra(Intent.ExtraEmail));
            // Sending the mail leaves the box open, and closing it afterwards by either way yields
            // null.
            if (back) d.OnBackPressed(); else d.Press(DialogButtonType.Negative);
            Assert.Null(HostFixture.Wait(t));
        }
    }
}
