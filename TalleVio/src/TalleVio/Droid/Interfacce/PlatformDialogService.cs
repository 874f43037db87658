/*
 * Puts up native Android dialogs for the shared Xamarin.Forms code and turns each one into an
 * awaitable task. Every dialog is built the same way. A layout is inflated against
 * MainActivity.Instance and filled with the given values. A TaskCompletionSource is created, and
 * its result is set from the button, key or cancel handlers. The dialog is shown through
 * Device.BeginInvokeOnMainThread, and the task is returned at once without waiting. The public
 * Show methods wrap private builder methods and map null results to the value each caller expects.
 * The progress dialog is the one exception: it hands back the dialog itself so the caller can
 * close it later.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TalleVio.Droid.AL;
using TalleVio.Interfacce;
using Device = Xamarin.Forms.Device;
using TargetIdiom = Xamarin.Forms.TargetIdiom;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.PlatformDialogService))]

namespace TalleVio.Droid.Interfacce
{
    /// <summary>
    /// Registered with the Xamarin.Forms DependencyService by the assembly attribute above, so
    /// shared code reaches it through IDialogService. It holds no instance state: each dialog keeps
    /// its own state in locals captured by its handlers.
    /// </summary>
    public class PlatformDialogService : IDialogService
    {

        // ======================================================== PROGRESS DIALOG ========================================

        ////Progress Dialog
        public object ShowProgressDialog(string Message)
        {
            // Unlike the other dialogs, this one is shown directly instead of through
            // BeginInvokeOnMainThread, so the caller has to already be on the UI thread.
            var context = MainActivity.Instance;
            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context);
            LayoutInflater inflater = LayoutInflater.From(context);
            View viewDialog = inflater.Inflate(Resource.Layout.ProgressDialog, null);
            TextView messaggio = (TextView)viewDialog.FindViewById(Resource.Id.ProgressDialogTestoMessaggio);

            messaggio.Text = Message;
            builder.SetView(viewDialog);

            Android.App.Dialog dialog = builder.Create();
            // It is not cancelable, so Back cannot dismiss it; it stays until CloseProgressDialog
            // is given the returned object.
            dialog.SetCancelable(false);
            dialog.Show();
            return dialog;
        }




        /// <summary>
        /// Takes the object returned by ShowProgressDialog. Null is ignored, and any exception,
        /// including a failed cast of an object that is not a Dialog, is swallowed. Calling it
        /// twice on the same dialog therefore has no visible effect.
        /// </summary>
        public void CloseProgressDialog(object dialogProgress)
        {
            try
            {

                if (dialogProgress != null)
                {
                    Android.App.Dialog dialog = (Android.App.Dialog)dialogProgress;

                    // Hide removes the window at once and Cancel then ends the dialog.
                    dialog.Hide();
                    dialog.Cancel();

                }
            }
            catch { }

        }





        // ======================================================= ALERT ==================================================

        private enum AlertType
        {
            /// <summary>
            /// Alert uses the value to pick both the style resource and the fixed title; only
            /// CONFERMA also gets a negative button.
            /// </summary>
            ERRORE = 0,
            SUCCESSO = 1,
            AVVISO = 2,
            INFO = 3,
            CONFERMA = 4
        }


        /// <summary>
        /// The dialog can only be closed with its single OK button, so the result is true in
        /// practice; a null from Alert would be mapped to false.
        /// </summary>
        public async Task<bool> ShowErrore(string Messaggio, string OK, bool Monospace)
        {
            var ret = await Alert(AlertType.ERRORE, Messaggio, OK, "", Monospace);
            if (ret == null){ return false; }
            return ret == true;
        }

        public async Task<bool> ShowSuccesso(string Messaggio, string OK, bool Monospace)
        {
            var ret = await Alert(AlertType.SUCCESSO, Messaggio, OK, "", Monospace);
            if (ret == null) { return false; }
            return ret == true;
        }

        public async Task<bool> ShowAvviso(string Messaggio, string OK, bool Monospace)
        {
            var ret = await Alert(AlertType.AVVISO, Messaggio, OK, "", Monospace);
            if (ret == null) { return false; }
            return ret == true;
        }

        public async Task<bool> ShowInfo(string Messaggio, string OK, bool Monospace)
        {
            var ret = await Alert(AlertType.INFO, Messaggio, OK, "", Monospace);
            if (ret == null) { return false; }
            return ret == true;
        }

        /// <summary>
        /// Resolves to true when the SI button is pressed and false when the NO button is pressed,
        /// because only CONFERMA dialogs get the negative button.
        /// </summary>
        public async Task<bool> ShowConferma(string Messaggio, string SI, string NO, bool Monospace)
        {
            var ret = await Alert(AlertType.CONFERMA, Messaggio, SI, NO, Monospace);
            if (ret == null) { return false; }
            return ret == true;
        }

        /// <summary>
        /// Resolves to the index in Lista of the chosen item. It is -1 for ANNULLA, and it is
        /// index_default when the user confirms without tapping any item.
        /// </summary>
        public async Task<int> ShowSelect(string Titolo, List<string> Lista, int index_default)
        {
            var ret = await DialogSelect(Titolo, Lista, index_default);
            if (ret == null) { return -1; }
            return (int)ret;
        }

        /// <summary>
        /// Resolves to true when OK is pressed; the dialog cannot be dismissed any other way.
        /// </summary>
        public async Task<bool> ShowListInfo(string Titolo, List<string> ListaEtichette, List<string> ListaContenuto)
        {
            var ret = await DialogListInfo(Titolo, ListaEtichette, ListaContenuto);
            if (ret == null) { return false; }
            return (bool)ret;
        }

        /// <summary>
        /// Resolves to null when the dialog is canceled by Back or an outside tap. Otherwise it is
        /// the parsed number, and empty text becomes 0.
        /// </summary>
        public async Task<decimal?> ShowNumericInput(string Titolo, decimal Value)
        {
            var ret = await DialogNumericInput(Titolo, Value);
            if (ret == null) { return null; }
            return ret;
        }

        /// <summary>
        /// Resolves to the typed text for CONFERMA or the keyboard Done action, and to null for
        /// ANNULLA, Back or an outside tap.
        /// </summary>
        public async Task<string> ShowStringInput(string Titolo, string Value)
        {
            return await DialogStringInput(Titolo, Value);
        } 
        
        /// <summary>
        /// Resolves to null when the dialog is dismissed. Otherwise the result carries the quantity
        /// in decimale and the trimmed lot in stringa.
        /// </summary>
        public async Task<GENERICO_DECIMAL_STRING> ShowQuantitaLottoInput(string Titolo, decimal Quantita, string Lotto)
        {
            return await QuantitaLottoInput(Titolo, Quantita, Lotto);
        }
        
        /// <summary>
        /// Resolves to the unlock code typed or fetched into the field when CONFERMA is pressed,
        /// and to null when the dialog is dismissed.
        /// </summary>
        public async Task<string> ShowBoxPasswordSblocco(string testo_richiesta, string codice_ditta, string codice_agente, string codice_funzione, string email_destinatari, 
                                                            string email_oggetto, string email_body, bool AbilitaRichiestaPasswordAutomatica, 
                                                            string UrlServizioPasswordAutomatica, string PasswordSysaRia)
        {
            var ret = await BoxPasswordSblocco(testo_richiesta, codice_ditta, codice_agente, codice_funzione, email_destinatari, 
                                                email_oggetto, email_body, AbilitaRichiestaPasswordAutomatica, UrlServizioPasswordAutomatica, 
                                                PasswordSysaRia);
            return ret;
        }

        /// <summary>
        /// Resolves to a two-item list [from, to], to MinValue and MaxValue when the "all" box is
        /// ticked, or to null when the dialog is dismissed.
        /// </summary>
        public async Task<List<DateTime>> ShowDateBetween(DateTime? DataDaDefault, DateTime? DataADefault)
        {
            return await DateBetween(DataDaDefault, DataADefault);
        }


        /// <summary>
        /// Builds a styled message box and returns a task that completes from a button click. The
        /// dialog is neither cancelable nor closable by an outside tap, so a button press is the
        /// only way the task completes.
        /// </summary>
        private static Task<bool?> Alert(AlertType tipo, string Messaggio, string OK, string CANCEL = "", bool FontMonoSpace = false)
        {

            var context = MainActivity.Instance;

            AndroidX.AppCompat.App.AlertDialog.Builder builder = null;

            // Each type uses its own dialog theme and hard-coded title; the caller cannot choose
            // the title.
            switch (tipo)
            {
                case PlatformDialogService.AlertType.ERRORE:
                    builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogErrore);
                    builder.SetTitle("Errore!");
                    break;

                case PlatformDialogService.AlertType.SUCCESSO:
                    builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogSuccesso);
                    builder.SetTitle("Successo!");
                    break;

                case PlatformDialogService.AlertType.AVVISO:
                    builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialog);
                    builder.SetTitle("Avviso!");
                    break;

                case PlatformDialogService.AlertType.INFO:
                    builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogInfo);
                    builder.SetTitle("Info");
                    break;

                case PlatformDialogService.AlertType.CONFERMA:
                    builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogWarning);
                    builder.SetTitle("Conferma?");
                    break;

                default:
                    break;
            }

            builder.SetMessage(Messaggio);

            // The result is bool? so all alert variants share one signature; the shown handlers
            // only ever set true or false.
            var tcs = new TaskCompletionSource<bool?>();

            // add a button
            builder.SetPositiveButton(OK, delegate
            {
                // Any exception from SetResult, such as a second completion of the task, is
                // swallowed here.
                try
                {
                    tcs.SetResult(true);
                }
                catch { }
            });

            // Only the confirmation dialog gets a second button. All other types complete only
            // through OK, so CANCEL is ignored for them.
            if (tipo == AlertType.CONFERMA)
            {
                builder.SetNegativeButton(CANCEL, delegate
                {
                    tcs.SetResult(false);
                });
            }


            // show the alert dialog
            Device.BeginInvokeOnMainThread(() =>
            {


                // Show is queued on the UI thread, so Alert may be called from a background
                // thread. The flags are set right after Show on the same queued action.
                var dialog = builder.Show();
                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetCancelable(false);

                // android.R.id.message is the built-in TextView that holds the SetMessage text. It
                // is switched to a monospace 12sp font so that column-aligned text stays aligned.
                if (FontMonoSpace)
                {
                    TextView AltText = (TextView)dialog.FindViewById(Android.Resource.Id.Message);
                    AltText.Typeface = Android.Graphics.Typeface.Monospace;
                    AltText.SetTextSize(Android.Util.ComplexUnitType.Sp, 12);
                }


            });

            // Returned before the queued Show has necessarily run; awaiting it waits for the
            // button click.
            return tcs.Task;
        }

        /// <summary>
        /// Shows read-only label/value pairs, one inflated row per label, added in order to the
        /// linearContent container.
        /// </summary>
        private static Task<bool?> DialogListInfo(string Titolo, List<string> ListaEtichette, List<string> ListaContenuto)
        {
            AndroidX.AppCompat.App.AlertDialog dialog = null;


            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View view = inflater.Inflate(Resource.Layout.DialogListInfo, null);
            LinearLayout linearLayoutContent = (LinearLayout)view.FindViewById(Resource.Id.linearContent);

            for (int i = 0; i < ListaEtichette.Count; i++)
            {
                string etichetta = ListaEtichette[i];
                // An empty ListaContenuto shows every value blank. Otherwise it must have at least
                // as many items as ListaEtichette, because it is indexed by the same i.
                string contenuto = ListaContenuto.Count > 0 ? ListaContenuto[i] : "";

                View itemView = inflater.Inflate(Resource.Layout.RigaEtichettaContenuto, null);
                TextView textView_etichette = itemView.FindViewById<TextView>(Resource.Id.label);
                textView_etichette.Text = etichetta;

                EditText editText_contenuto = itemView.FindViewById<EditText>(Resource.Id.content);
                editText_contenuto.Text = contenuto;
                // The EditText is made non-focusable and disabled so the values can be read but
                // not edited.
                editText_contenuto.Focusable = false;
                editText_contenuto.Enabled = false;

                linearLayoutContent.AddView(itemView);
            }



            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogInfo);
            builder.SetTitle(Titolo);
            builder.SetView(view);

            var tcs = new TaskCompletionSource<bool?>();

            // add a button
            builder.SetPositiveButton("OK", delegate
            {
                // OK is the only button and the dialog is not cancelable, so the task always
                // completes with true.
                tcs.SetResult(true);
            });

            Device.BeginInvokeOnMainThread(() => {
                dialog = builder.Show();
                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetCancelable(false);
            });


            return tcs.Task;
        }

        /// <summary>
        /// Shows a single-choice list with an optional search filter and resolves to the index in
        /// the original Lista. It returns -1 for ANNULLA and the default index when the user
        /// confirms without tapping.
        /// </summary>
        private static Task<int?> DialogSelect(string Titolo, List<string> Lista, int index_default)
        {
            AndroidX.AppCompat.App.AlertDialog dialog = null;

            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View view = null;
            // Below Lollipop, a layout without a SearchView is used, and the search setup below is
            // skipped under the same version test.
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                view = inflater.Inflate(Resource.Layout.DialogsearchableitemsNoSeachView, null);
            }
            else
            {
                view = inflater.Inflate(Resource.Layout.Dialogsearchableitems, null);
            }


            var list_view = view.FindViewById<ListView>(Resource.Id.id_dialogsearchableitems_listview);

            // ArrayAdapter's own filter drives SetFilterText. It keeps the items whose text, or a
            // word in it, starts with the typed prefix, ignoring case.
            var adapter = new ArrayAdapter<string>(context, Android.Resource.Layout.SimpleListItemSingleChoice, Lista.ToArray());
            list_view.ChoiceMode = ChoiceMode.Single;
            list_view.TextFilterEnabled = true;
            list_view.Adapter = adapter;

            // Only marks the default row visually; the value returned on CONFERMA comes from
            // index_select.
            list_view.SetItemChecked(index_default, true);


            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                var search_view = view.FindViewById<SearchView>(Resource.Id.id_dialogsearchableitems_searchview);
                search_view.SetIconifiedByDefault(false);
                search_view.SubmitButtonEnabled = false;
                search_view.SetQueryHint("cerca");
                search_view.ClearFocus();

                search_view.QueryTextChange += (s, e) =>
                {
                    // Each change to the query clears the check mark because filtering moves rows
                    // to new positions. index_select still keeps the last tapped item.
                    list_view.SetItemChecked(-1, true);

                    if (TextUtils.IsEmpty(e.NewText))
                        list_view.ClearTextFilter();
                    else
                        list_view.SetFilterText(e.NewText);
                };

                // Asks for the soft keyboard to be hidden and, together with ClearFocus, keeps the
                // search box from opening the keyboard as soon as the dialog appears.
                InputMethodManager keyMgr = (InputMethodManager)search_view.Context.GetSystemService(Context.InputMethodService);
                keyMgr.HideSoftInputFromWindow(search_view.WindowToken, HideSoftInputFlags.NotAlways);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                list_view.RequestFocus();

            });


            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogWarning);
            builder.SetTitle(Titolo);
            builder.SetView(view);

            var tcs = new TaskCompletionSource<int?>();

            // ANNULLA yields -1, the same value ShowSelect uses for a null result.
            builder.SetNegativeButton("ANNULLA", delegate
            {
                tcs.SetResult(-1);
            });

            // Captured by both the CONFERMA handler and ItemClick, so confirming returns whichever
            // item was tapped last.
            int? index_select = index_default;

            builder.SetPositiveButton("CONFERMA", delegate
            {
                tcs.SetResult(index_select);
            });


            Device.BeginInvokeOnMainThread(() => {
                dialog = builder.Show();

                dialog.SetCanceledOnTouchOutside(false);
                dialog.SetCancelable(false);
            });




            list_view.ItemClick += (s, e) => {

                try
                {
                    // The position is in the filtered list, so the tapped text is looked up in the
                    // full Lista. For example, with ["Rossi","Bianchi","Verdi"] and the filter
                    // "ver", Verdi is at position 0 but FindIndex returns 2. With duplicate texts,
                    // the first match wins.
                    index_select = Lista.FindIndex(f=> f == list_view.GetItemAtPosition(e.Position).ToString());
                    
                }
                catch
                {
                    // A failed lookup is stored as -1, so confirming afterwards returns -1, the
                    // same as ANNULLA.
                    index_select = -1;
                }
            };

            return tcs.Task;
        }

        /// <summary>
        /// Numeric entry dialog with no buttons. It is confirmed with the Enter key and canceled
        /// with Back or an outside tap; Titolo is not applied to the dialog.
        /// </summary>
        private static Task<decimal?> DialogNumericInput(string Titolo, decimal value)
        {
            AndroidX.AppCompat.App.AlertDialog dialogNumeric = null;


            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View viewNumeric = inflater.Inflate(Resource.Layout.ContentNumericInput, null);
            EditText txt_input = viewNumeric.FindViewById<EditText>(Resource.Id.numeric_input_txt_input);
            // The initial text always uses a comma as the decimal separator, whatever the current
            // culture prints. For example, 3.75 shows as "3,75".
            txt_input.Text = value.ToString().Replace(".", ",");


            Device.BeginInvokeOnMainThread(() =>
            {
                txt_input.RequestFocus();

            });


            // On phones the soft keyboard is forced open at once, so the number can be typed
            // without tapping the field first.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                InputMethodManager keyMgr = (InputMethodManager)txt_input.Context.GetSystemService(Context.InputMethodService);
                keyMgr.ShowSoftInput(txt_input, ShowFlags.Forced);
                keyMgr.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
            }



            var builderDialogNumeric = new AndroidX.AppCompat.App.AlertDialog.Builder(context);

            builderDialogNumeric.SetView(viewNumeric);



            var tcs = new TaskCompletionSource<decimal?>();

            // Cancellation is the only way, other than Enter, that the task completes. The try
            // block lets the task stay untouched when Enter has already set a value.
            Device.BeginInvokeOnMainThread(() =>
            {
                dialogNumeric = builderDialogNumeric.Show();
                dialogNumeric.SetCanceledOnTouchOutside(true);
                dialogNumeric.SetCancelable(true);
                dialogNumeric.CancelEvent += delegate
                {
                    try
                    {
                        tcs.SetResult(null);
                    }
                    catch { }
                };
            });


            // Formatting rewrites the text, which raises TextChanged again. The flag makes that
            // nested call return at once instead of recursing.
            bool inTextChange = false;
            txt_input.TextChanged += (s, e) =>
            {
                if (inTextChange)
                {
                    return;
                }
                inTextChange = true;

                FormUtility.TextChageFormatDecimalNumber(ref txt_input);

                inTextChange = false;
            };


            // Only Enter is handled. Every other key is marked unhandled so the EditText processes
            // it normally.
            txt_input.KeyPress += (s, e) =>
            {

                if (e.KeyCode == Keycode.Enter)
                {
                    // Acting only on the Down event keeps the matching Up event from completing
                    // the task a second time.
                    if (e.Event.Action == KeyEventActions.Down)
                    {

                        try
                        {
                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                InputMethodManager keyMgr = (InputMethodManager)txt_input.Context.GetSystemService(Context.InputMethodService);
                                keyMgr.HideSoftInputFromWindow(txt_input.WindowToken, HideSoftInputFlags.None);
                            }


                            // The dialog is canceled before the text is parsed, so its CancelEvent
                            // handler also runs. That handler's try block absorbs the second
                            // SetResult.
                            dialogNumeric.Hide();
                            dialogNumeric.Cancel();

                            // Text that is empty after trimming becomes 0. Otherwise the raw text
                            // goes to DataConversion.ToDecimal.
                            value = string.IsNullOrEmpty(txt_input.Text.Trim()) == true ? 0 : ZI.GL.DataConversion.ToDecimal(txt_input.Text);
                            tcs.SetResult(value);
                        }
                        catch
                        {
                            // If parsing or completing throws, the exception is swallowed. The
                            // dialog is already canceled, so the task is left to the CancelEvent
                            // handler, which sets null.
                            e.Handled = false;
                        }
                    }
                }
                else
                {
                    e.Handled = false;
                }
            };


            return tcs.Task;
        }

        /// <summary>
        /// Text entry dialog. CONFERMA or the keyboard's Done action returns the text; ANNULLA,
        /// Back or an outside tap return null.
        /// </summary>
        private static Task<string> DialogStringInput(string Titolo, string value)
        {
            AndroidX.AppCompat.App.AlertDialog dialogStringInput = null;


            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View viewStringInput = inflater.Inflate(Resource.Layout.ContentStringInput, null);
            EditText txt_input = viewStringInput.FindViewById<EditText>(Resource.Id.string_input_txt_input);
            txt_input.Text = value.ToString();

            Device.BeginInvokeOnMainThread(() =>
            {
                txt_input.RequestFocus();

            });


            // On phones the keyboard is forced open, as in the numeric dialog.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                InputMethodManager keyMgr = (InputMethodManager)txt_input.Context.GetSystemService(Context.InputMethodService);
                keyMgr.ShowSoftInput(txt_input, ShowFlags.Forced);
                keyMgr.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
            }




            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogWarning);
            builder.SetView(viewStringInput);
            builder.SetTitle(Titolo);

            var tcs = new TaskCompletionSource<string>();

            // add a button
            builder.SetPositiveButton("CONFERMA", delegate
            {
                // The text is returned untrimmed, exactly as typed.
                tcs.SetResult(txt_input.Text);
            });

            builder.SetNegativeButton("ANNULLA", delegate
            {
                tcs.SetResult(null);
            });

            // show the alert dialog
            Device.BeginInvokeOnMainThread(() =>
            {
                dialogStringInput = builder.Show();
                dialogStringInput.SetCanceledOnTouchOutside(true);
                dialogStringInput.SetCancelable(true);
                // The buttons complete the task through their own handlers; this handler covers
                // Back and an outside tap. It sits inside try because the task may already be
                // completed.
                dialogStringInput.CancelEvent += delegate
                {
                    try
                    {
                        tcs.SetResult(null);
                    }
                    catch { }
                };
            });



            txt_input.EditorAction += (s, args) =>
            {
                // Only the Done action ends the dialog; other editor actions are left unhandled.
                if (args.ActionId == Android.Views.InputMethods.ImeAction.Done)
                {
                    dialogStringInput.Hide();
                    dialogStringInput.Cancel();

                    // The dialog is canceled before this SetResult, so the result reaches the
                    // caller only if the task has not already completed through the cancel path.
                    tcs.SetResult(txt_input.Text);


                    if (Device.Idiom == TargetIdiom.Phone)
                    {
                        InputMethodManager keyMgr = (InputMethodManager)txt_input.Context.GetSystemService(Context.InputMethodService);
                        keyMgr.HideSoftInputFromWindow(txt_input.WindowToken, HideSoftInputFlags.None);
                    }
                }
                else
                {
                    args.Handled = false;
                }
            };


            return tcs.Task;
        }

        /// <summary>
        /// Asks for a quantity and a lot code in one dialog. The result object holds both, or null
        /// when the dialog is dismissed.
        /// </summary>
        private static Task<GENERICO_DECIMAL_STRING> QuantitaLottoInput(string Titolo, decimal Quantita, string Lotto)
        {
            AndroidX.AppCompat.App.AlertDialog dialog = null;


            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View view = inflater.Inflate(Resource.Layout.DialogDocRigaLotto, null);
            EditText txt_quantita = view.FindViewById<EditText>(Resource.Id.dialog_doc_riga_lotto_quantita);
            txt_quantita.Text = Quantita.ToString();

            EditText txt_lotto = view.FindViewById<EditText>(Resource.Id.dialog_doc_riga_lotto_lotto);
            txt_lotto.Text = Lotto;




            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context);
            builder.SetView(view);


            var tcs = new TaskCompletionSource<GENERICO_DECIMAL_STRING>();



            Device.BeginInvokeOnMainThread(() =>
            {
                dialog = builder.Show();
                dialog.SetCanceledOnTouchOutside(true);
                dialog.SetCancelable(true);
                // Back or an outside tap completes the task with null.
                dialog.CancelEvent += delegate
                {
                    tcs.SetResult(null);
                };
        });


            // The same reentrancy guard as in the numeric dialog, because formatting rewrites the
            // quantity text.
            bool inTextChange = false;
            txt_quantita.TextChanged += (s, e) =>
            {
                if (inTextChange)
                {
                    return;
                }
                inTextChange = true;

                FormUtility.TextChageFormatDecimalNumber(ref txt_quantita);

                inTextChange = false;
            };


            // add a button
            builder.SetPositiveButton("CONFERMA", delegate
            {
                GENERICO_DECIMAL_STRING ret = new GENERICO_DECIMAL_STRING();
                // An empty quantity becomes 0. The lot is trimmed but may be empty, so the caller
                // has to check it.
                ret.decimale = string.IsNullOrEmpty(txt_quantita.Text.Trim()) == true ? 0 : ZI.GL.DataConversion.ToDecimal(txt_quantita.Text);
                ret.stringa = txt_lotto.Text.Trim();

                tcs.SetResult(ret);
                    
            });

            builder.SetNegativeButton("ANNULLA", delegate
            {
                // ANNULLA and dismissal give the same null result, so callers cannot tell them
                // apart.
                tcs.SetResult(null);
            });


            return tcs.Task;
        }

        /// <summary>
        /// Asks for an unlock code. The code can be typed, fetched from a remote service when that
        /// is enabled, or requested by email; the typed text is returned on CONFERMA.
        /// </summary>
        private static Task<string> BoxPasswordSblocco(string testo_richiesta, string codice_ditta, string codice_agente, string codice_funzione, string email_destinatari, 
                                                        string email_oggetto, string email_body, bool AbilitaRichiestaPasswordAutomatica, 
                                                        string UrlServizioPasswordAutomatica, string PasswordSysaRia)
        {
            AndroidX.AppCompat.App.AlertDialog dialog = null;

            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View view = inflater.Inflate(Resource.Layout.DialogRichiediPassword, null);
            TextView testo = view.FindViewById<TextView>(Resource.Id.dialog_richiedi_password_label);
            testo.Text = testo_richiesta;

            EditText txt_codice_sblocco = view.FindViewById<EditText>(Resource.Id.dialog_richiedi_password_txt_codice);

            Button btn_richiedi_automatico = view.FindViewById<Button>(Resource.Id.dialog_richiedi_password_btn_richiedi_automatico);
            Button btn_richiedi = view.FindViewById<Button>(Resource.Id.dialog_richiedi_password_btn_richiedi);

            // When automatic requests are disabled, the button is Gone, so it takes up no space in
            // the layout.
            if (AbilitaRichiestaPasswordAutomatica)
            {
                btn_richiedi_automatico.Visibility = ViewStates.Visible;
            }
            else
            {
                btn_richiedi_automatico.Visibility = ViewStates.Gone;
            }


            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogWarning);
            builder.SetView(view);


            var tcs = new TaskCompletionSource<string>();


            builder.SetPositiveButton("CONFERMA", delegate
            {
                // The text is returned as is, untrimmed, and an empty string is still a non-null
                // result.
                tcs.SetResult(txt_codice_sblocco.Text);
            });

            builder.SetNegativeButton("ANNULLA", delegate
            {
                tcs.SetResult(null);
            });

            // show the alert dialog
            Device.BeginInvokeOnMainThread(() =>
            {
                dialog = builder.Show();
                // Dismissing it by Back or an outside tap returns null, like ANNULLA.
                dialog.SetCanceledOnTouchOutside(true);
                dialog.SetCancelable(true);
                dialog.CancelEvent += delegate
                {
                    tcs.SetResult(null);
                };
            });



            btn_richiedi_automatico.Click += async delegate
            {
                // The fetched code only fills the field; the task still completes only when the
                // user presses CONFERMA or dismisses the dialog.
                var codice_sblocco = await NORVOTOR.Droid.ServizioKeyInterface.GetPasswordAutomatica(UrlServizioPasswordAutomatica, PasswordSysaRia,
                                                                                                codice_ditta, codice_agente, codice_funzione);

                // A code that is empty or only spaces is treated as no answer. A separate error
                // alert is shown and the field is left unchanged.
                if (codice_sblocco.Trim().Length == 0)
                {
                    var PlatformDialog = new PlatformDialogService();
                    await PlatformDialog.ShowErrore("Il servizio non ha restituito nessuna password di sblocco", "OK", false);
                }
                else
                {
                    txt_codice_sblocco.Text = codice_sblocco;
                }
            };



            btn_richiedi.Click += delegate
            {

                // Builds a send intent with one recipient string plus subject and body. The
                // message/rfc822 type asks for an email-capable app to handle it.
                Intent emailIntent = new Intent(Android.Content.Intent.ActionSend);
                emailIntent.PutExtra(Intent.ExtraEmail, new string[] { email_destinatari });
                emailIntent.PutExtra(Intent.ExtraSubject, email_oggetto);
                emailIntent.PutExtra(Intent.ExtraText, email_body);
                emailIntent.SetType("message/rfc822");

                //questo serve per risolvere questo problema:
                //https://stackoverflow.com/questions/38200282/android-os-fileuriexposedexception-file-storage-emulated-0-test-txt-exposed
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    // SetFlags replaces any earlier flags, and AddFlags then adds read-URI
                    // permission on top of them.
                    emailIntent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                    emailIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
                }


                // Launching the email app does not complete the task; the dialog stays open for
                // the code to be entered.
                context.StartActivity(emailIntent);
            };



            return tcs.Task;
        }

        /// <summary>
        /// Chooses a date range, or "all dates" through the checkbox. Missing defaults fall back to
        /// the current date.
        /// </summary>
        private static Task<List<DateTime>> DateBetween(DateTime? DataDaDefault, DateTime? DataADefault)
        {
            AndroidX.AppCompat.App.AlertDialog dialog = null;


            var context = MainActivity.Instance;
            LayoutInflater inflater = LayoutInflater.From(context);
            View view = inflater.Inflate(Resource.Layout.DialogDataDaA, null);
            CheckBox check_all = view.FindViewById<CheckBox>(Resource.Id.tutti);
            EditText data_da = view.FindViewById<EditText>(Resource.Id.data_da);
            EditText data_a = view.FindViewById<EditText>(Resource.Id.data_a);


            //COMPORTAMENTO RANGE DATE
            DateTime RangeDateDataDa = DateTime.Now;
            DateTime RangeDateDataA = DateTime.Now;

            if (DataDaDefault != null)
            {
                RangeDateDataDa = DataDaDefault.Value;
            }

            if (DataADefault != null)
            {
                RangeDateDataA = DataADefault.Value;
            }


            // The "d" format writes the short date pattern of the current culture, which is the
            // same culture TryParse reads below.
            data_da.Text = RangeDateDataDa.Date.ToString("d");
            data_a.Text = RangeDateDataA.Date.ToString("d");

            //COMPORTAMENTO RANGE DATE


            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, Resource.Style.MyAlertDialogWarning);
            builder.SetView(view);


            var tcs = new TaskCompletionSource<List<DateTime>>();


            builder.SetPositiveButton("CONFERMA", delegate
            {
                List<DateTime> ret = new List<DateTime>();
                // "All dates" is encoded as the widest possible range, MinValue to MaxValue, so
                // callers can filter with an ordinary range test.
                if (check_all.Checked) 
                {
                    ret.Add(DateTime.MinValue);
                    ret.Add(DateTime.MaxValue);
                }
                else
                {
                    DateTime datada_temp = DateTime.MinValue;
                    DateTime dataa_temp = DateTime.MinValue;

                    // If the text does not parse, TryParse leaves DateTime.MinValue, so a bad "to"
                    // date yields an empty range. The order of the two dates is not checked.
                    DateTime.TryParse(data_da.Text, out datada_temp);
                    DateTime.TryParse(data_a.Text, out dataa_temp);

                    RangeDateDataDa = datada_temp;
                    RangeDateDataA = dataa_temp;

                    ret.Add(RangeDateDataDa);
                    ret.Add(RangeDateDataA);
                }
                 
                tcs.SetResult(ret);
            });

            builder.SetNegativeButton("ANNULLA", delegate
            {
                // Both ANNULLA and dismissal resolve to null, not to an empty list.
                tcs.SetResult(null);
            });


            // show the alert dialog
            Device.BeginInvokeOnMainThread(() =>
            {
                dialog = builder.Show();
                dialog.SetCanceledOnTouchOutside(true);
                dialog.SetCancelable(true);
                dialog.CancelEvent += delegate
                {
                    tcs.SetResult(null);
                };
            });



            // Ticking "all" disables both date fields, since their values are ignored when the box
            // is checked.
            check_all.CheckedChange += (s, e) =>
            {
                if (check_all.Checked)
                {
                    data_da.Enabled = false;
                    data_a.Enabled = false;
                }
                else
                {
                    data_da.Enabled = true;
                    data_a.Enabled = true;
                }
            };

            // Returned before the dialog is shown; the list arrives when CONFERMA is pressed.
            return tcs.Task;
        }


    }
}
