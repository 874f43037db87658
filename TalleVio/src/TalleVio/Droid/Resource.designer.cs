#pragma warning disable 1591

namespace TalleVio.Droid {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.0.93")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Color {
			public const int textcolor = 0x7f060000;
		}
		
		public partial class Drawable {
			public const int cellsfondomult = 0x7f020000;
			public const int dropdown = 0x7f020001;
			public const int EyePwdClosed_56x27 = 0x7f020002;
			public const int EyePwdOpened_36x18 = 0x7f020003;
			public const int infosito = 0x7f020004;
			public const int Marker = 0x7f020005;
			public const int MarkerSelect = 0x7f020006;
		}
		
		public partial class Id {
			public const int ProgressDialogTestoMessaggio = 0x7f07000e;
			public const int content = 0x7f070010;
			public const int data_a = 0x7f070004;
			public const int data_da = 0x7f070003;
			public const int dialog_doc_riga_lotto_lotto = 0x7f070006;
			public const int dialog_doc_riga_lotto_quantita = 0x7f070005;
			public const int dialog_richiedi_password_btn_richiedi = 0x7f07000b;
			public const int dialog_richiedi_password_btn_richiedi_automatico = 0x7f07000a;
			public const int dialog_richiedi_password_label = 0x7f070008;
			public const int dialog_richiedi_password_txt_codice = 0x7f070009;
			public const int id_dialogsearchableitems_listview = 0x7f07000d;
			public const int id_dialogsearchableitems_searchview = 0x7f07000c;
			public const int label = 0x7f07000f;
			public const int linearContent = 0x7f070007;
			public const int numeric_input_txt_input = 0x7f070000;
			public const int string_input_txt_input = 0x7f070001;
			public const int tutti = 0x7f070002;
		}
		
		public partial class Layout {
			public const int ContentNumericInput = 0x7f030000;
			public const int ContentStringInput = 0x7f030001;
			public const int DialogDataDaA = 0x7f030002;
			public const int DialogDocRigaLotto = 0x7f030003;
			public const int DialogListInfo = 0x7f030004;
			public const int DialogRichiediPassword = 0x7f030005;
			public const int Dialogsearchableitems = 0x7f030006;
			public const int DialogsearchableitemsNoSeachView = 0x7f030007;
			public const int ProgressDialog = 0x7f030008;
			public const int RigaEtichettaContenuto = 0x7f030009;
			public const int Tabbar = 0x7f03000a;
			public const int Toolbar = 0x7f03000b;
		}
		
		public partial class Xml {
			public const int file_paths = 0x7f040000;
		}
	}
}
