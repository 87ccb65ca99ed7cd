namespace NORDABEX.UMS.Client.Presentation.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NORDABEX.UMS.Client.Presentation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Icon accounting_32 {
            get {
                object obj = ResourceManager.GetObject("accounting_32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_128 {
            get {
                object obj = ResourceManager.GetObject("add_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_16 {
            get {
                object obj = ResourceManager.GetObject("add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_24 {
            get {
                object obj = ResourceManager.GetObject("add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_32 {
            get {
                object obj = ResourceManager.GetObject("add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_64 {
            get {
                object obj = ResourceManager.GetObject("add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_file_2_icon034 {
            get {
                object obj = ResourceManager.GetObject("add_file_2_icon034", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_file_icon035 {
            get {
                object obj = ResourceManager.GetObject("add_file_icon035", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_folder_2_icon036 {
            get {
                object obj = ResourceManager.GetObject("add_folder_2_icon036", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap add_folder_icon037 {
            get {
                object obj = ResourceManager.GetObject("add_folder_icon037", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap administrator_32 {
            get {
                object obj = ResourceManager.GetObject("administrator_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap administrator_add002 {
            get {
                object obj = ResourceManager.GetObject("administrator_add002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap administrator_clock003 {
            get {
                object obj = ResourceManager.GetObject("administrator_clock003", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon attach_24 {
            get {
                object obj = ResourceManager.GetObject("attach_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back_16 {
            get {
                object obj = ResourceManager.GetObject("back_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back_24 {
            get {
                object obj = ResourceManager.GetObject("back_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back_32 {
            get {
                object obj = ResourceManager.GetObject("back_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back_64 {
            get {
                object obj = ResourceManager.GetObject("back_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap back_72 {
            get {
                object obj = ResourceManager.GetObject("back_72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Balance_info006 {
            get {
                object obj = ResourceManager.GetObject("Balance_info006", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bank_64 {
            get {
                object obj = ResourceManager.GetObject("bank_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bank_info_64 {
            get {
                object obj = ResourceManager.GetObject("bank_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bank_transaction_64 {
            get {
                object obj = ResourceManager.GetObject("bank_transaction_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bank_transaction_info_64 {
            get {
                object obj = ResourceManager.GetObject("bank_transaction_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Bankruptcy {
            get {
                object obj = ResourceManager.GetObject("Bankruptcy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bar_chart_2_icon039 {
            get {
                object obj = ResourceManager.GetObject("bar_chart_2_icon039", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bar_chart_3_icon040 {
            get {
                object obj = ResourceManager.GetObject("bar_chart_3_icon040", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bar_chart_5_icon041 {
            get {
                object obj = ResourceManager.GetObject("bar_chart_5_icon041", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bar_chart_7_icon043 {
            get {
                object obj = ResourceManager.GetObject("bar_chart_7_icon043", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bar_chart_icon044 {
            get {
                object obj = ResourceManager.GetObject("bar_chart_icon044", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_24 {
            get {
                object obj = ResourceManager.GetObject("bill_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon bill_24_1 {
            get {
                object obj = ResourceManager.GetObject("bill_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_32 {
            get {
                object obj = ResourceManager.GetObject("bill_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_cancel_32 {
            get {
                object obj = ResourceManager.GetObject("bill_cancel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_cancel008 {
            get {
                object obj = ResourceManager.GetObject("bill_cancel008", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_clock_32 {
            get {
                object obj = ResourceManager.GetObject("bill_clock_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap bill_clock009 {
            get {
                object obj = ResourceManager.GetObject("bill_clock009", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_128 {
            get {
                object obj = ResourceManager.GetObject("binoculars_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_16 {
            get {
                object obj = ResourceManager.GetObject("binoculars_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_24 {
            get {
                object obj = ResourceManager.GetObject("binoculars_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_32 {
            get {
                object obj = ResourceManager.GetObject("binoculars_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_32_DIS {
            get {
                object obj = ResourceManager.GetObject("binoculars_32_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_32_HOT {
            get {
                object obj = ResourceManager.GetObject("binoculars_32_HOT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_48 {
            get {
                object obj = ResourceManager.GetObject("binoculars_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap binoculars_64 {
            get {
                object obj = ResourceManager.GetObject("binoculars_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap BlackWrench {
            get {
                object obj = ResourceManager.GetObject("BlackWrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap blank_file_5_icon045 {
            get {
                object obj = ResourceManager.GetObject("blank_file_5_icon045", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap blank_file_icon046 {
            get {
                object obj = ResourceManager.GetObject("blank_file_icon046", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap brushed_alu {
            get {
                object obj = ResourceManager.GetObject("brushed_alu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap brushed_alu_dark {
            get {
                object obj = ResourceManager.GetObject("brushed_alu_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Calculator {
            get {
                object obj = ResourceManager.GetObject("Calculator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap calculator_24 {
            get {
                object obj = ResourceManager.GetObject("calculator_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap calculator_64 {
            get {
                object obj = ResourceManager.GetObject("calculator_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap calendar {
            get {
                object obj = ResourceManager.GetObject("calendar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap calendar_24 {
            get {
                object obj = ResourceManager.GetObject("calendar_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon calendar_241 {
            get {
                object obj = ResourceManager.GetObject("calendar_241", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel_16 {
            get {
                object obj = ResourceManager.GetObject("cancel_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel_24 {
            get {
                object obj = ResourceManager.GetObject("cancel_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel_32 {
            get {
                object obj = ResourceManager.GetObject("cancel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel_48 {
            get {
                object obj = ResourceManager.GetObject("cancel_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cancel_64 {
            get {
                object obj = ResourceManager.GetObject("cancel_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check {
            get {
                object obj = ResourceManager.GetObject("check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon check_24 {
            get {
                object obj = ResourceManager.GetObject("check_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check_32 {
            get {
                object obj = ResourceManager.GetObject("check_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check_64 {
            get {
                object obj = ResourceManager.GetObject("check_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check_cancel_32 {
            get {
                object obj = ResourceManager.GetObject("check_cancel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check_cancel_64 {
            get {
                object obj = ResourceManager.GetObject("check_cancel_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check_info_64 {
            get {
                object obj = ResourceManager.GetObject("check_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon check_reload_24 {
            get {
                object obj = ResourceManager.GetObject("check_reload_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check_reload_64 {
            get {
                object obj = ResourceManager.GetObject("check_reload_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap check011 {
            get {
                object obj = ResourceManager.GetObject("check011", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap checkout_2_icon047 {
            get {
                object obj = ResourceManager.GetObject("checkout_2_icon047", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap clients_32 {
            get {
                object obj = ResourceManager.GetObject("clients_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap clients012 {
            get {
                object obj = ResourceManager.GetObject("clients012", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap clock013 {
            get {
                object obj = ResourceManager.GetObject("clock013", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap close_16 {
            get {
                object obj = ResourceManager.GetObject("close_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap close_b_128 {
            get {
                object obj = ResourceManager.GetObject("close_b_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap close_b014 {
            get {
                object obj = ResourceManager.GetObject("close_b014", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cloud_16_icon048 {
            get {
                object obj = ResourceManager.GetObject("cloud_16_icon048", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cloud_17_icon049 {
            get {
                object obj = ResourceManager.GetObject("cloud_17_icon049", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cloud_22_icon050 {
            get {
                object obj = ResourceManager.GetObject("cloud_22_icon050", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap cloud_34_icon051 {
            get {
                object obj = ResourceManager.GetObject("cloud_34_icon051", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap coin_3_icon052 {
            get {
                object obj = ResourceManager.GetObject("coin_3_icon052", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap coin_5_icon053 {
            get {
                object obj = ResourceManager.GetObject("coin_5_icon053", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap coin_8_icon054 {
            get {
                object obj = ResourceManager.GetObject("coin_8_icon054", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap coin_icon055 {
            get {
                object obj = ResourceManager.GetObject("coin_icon055", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap columns_128 {
            get {
                object obj = ResourceManager.GetObject("columns_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company_128 {
            get {
                object obj = ResourceManager.GetObject("company_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company_1281 {
            get {
                object obj = ResourceManager.GetObject("company_1281", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company_32 {
            get {
                object obj = ResourceManager.GetObject("company_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company_32_DIS {
            get {
                object obj = ResourceManager.GetObject("company_32_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company_32_HOT {
            get {
                object obj = ResourceManager.GetObject("company_32_HOT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company_64 {
            get {
                object obj = ResourceManager.GetObject("company_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap company015 {
            get {
                object obj = ResourceManager.GetObject("company015", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap connection_4_icon056 {
            get {
                object obj = ResourceManager.GetObject("connection_4_icon056", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap connection_icon057 {
            get {
                object obj = ResourceManager.GetObject("connection_icon057", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap copy_16 {
            get {
                object obj = ResourceManager.GetObject("copy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap copy_24 {
            get {
                object obj = ResourceManager.GetObject("copy_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap copy_32 {
            get {
                object obj = ResourceManager.GetObject("copy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_10_icon064 {
            get {
                object obj = ResourceManager.GetObject("credit_card_10_icon064", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_11_icon065 {
            get {
                object obj = ResourceManager.GetObject("credit_card_11_icon065", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_12_icon066 {
            get {
                object obj = ResourceManager.GetObject("credit_card_12_icon066", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_13_icon067 {
            get {
                object obj = ResourceManager.GetObject("credit_card_13_icon067", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_4_icon058 {
            get {
                object obj = ResourceManager.GetObject("credit_card_4_icon058", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_5_icon059 {
            get {
                object obj = ResourceManager.GetObject("credit_card_5_icon059", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_6_icon060 {
            get {
                object obj = ResourceManager.GetObject("credit_card_6_icon060", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_7_icon061 {
            get {
                object obj = ResourceManager.GetObject("credit_card_7_icon061", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_8_icon062 {
            get {
                object obj = ResourceManager.GetObject("credit_card_8_icon062", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_card_9_icon063 {
            get {
                object obj = ResourceManager.GetObject("credit_card_9_icon063", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_cards_24 {
            get {
                object obj = ResourceManager.GetObject("credit_cards_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon credit_cards_24_1 {
            get {
                object obj = ResourceManager.GetObject("credit_cards_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_cards_64 {
            get {
                object obj = ResourceManager.GetObject("credit_cards_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_cards_info_64 {
            get {
                object obj = ResourceManager.GetObject("credit_cards_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_cards_info017 {
            get {
                object obj = ResourceManager.GetObject("credit_cards_info017", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap credit_cards016 {
            get {
                object obj = ResourceManager.GetObject("credit_cards016", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap currency_convert_icon068 {
            get {
                object obj = ResourceManager.GetObject("currency_convert_icon068", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap currency_dollar_3_icon069 {
            get {
                object obj = ResourceManager.GetObject("currency_dollar_3_icon069", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap currency_dollar_4_icon070 {
            get {
                object obj = ResourceManager.GetObject("currency_dollar_4_icon070", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string NordabexPwdTxtGrp_Reauthorize_Please_enter_your_password {
            get {
                return ResourceManager.GetString("NordabexPwdTxtGrp_Reauthorize_Please_enter_your_password", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap danger_128_red {
            get {
                object obj = ResourceManager.GetObject("danger_128_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap danger_4_icon071 {
            get {
                object obj = ResourceManager.GetObject("danger_4_icon071", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap danger_7_icon072 {
            get {
                object obj = ResourceManager.GetObject("danger_7_icon072", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap danger_icon073 {
            get {
                object obj = ResourceManager.GetObject("danger_icon073", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_10_icon076 {
            get {
                object obj = ResourceManager.GetObject("database_10_icon076", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_6_icon074 {
            get {
                object obj = ResourceManager.GetObject("database_6_icon074", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap database_7_icon075 {
            get {
                object obj = ResourceManager.GetObject("database_7_icon075", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon database_config_24 {
            get {
                object obj = ResourceManager.GetObject("database_config_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap debit_4_icon077 {
            get {
                object obj = ResourceManager.GetObject("debit_4_icon077", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap debit_5_icon078 {
            get {
                object obj = ResourceManager.GetObject("debit_5_icon078", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete_128 {
            get {
                object obj = ResourceManager.GetObject("delete_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete_24 {
            get {
                object obj = ResourceManager.GetObject("delete_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete_32 {
            get {
                object obj = ResourceManager.GetObject("delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap delete_64 {
            get {
                object obj = ResourceManager.GetObject("delete_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap diskette_16 {
            get {
                object obj = ResourceManager.GetObject("diskette_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap diskette019 {
            get {
                object obj = ResourceManager.GetObject("diskette019", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon document_24 {
            get {
                object obj = ResourceManager.GetObject("document_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dollar {
            get {
                object obj = ResourceManager.GetObject("dollar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap dollar_24 {
            get {
                object obj = ResourceManager.GetObject("dollar_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap doubleback_64 {
            get {
                object obj = ResourceManager.GetObject("doubleback_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap doubledown_64 {
            get {
                object obj = ResourceManager.GetObject("doubledown_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap doublenext_64 {
            get {
                object obj = ResourceManager.GetObject("doublenext_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap doubleup_64 {
            get {
                object obj = ResourceManager.GetObject("doubleup_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap down_24 {
            get {
                object obj = ResourceManager.GetObject("down_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap down_32 {
            get {
                object obj = ResourceManager.GetObject("down_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap down022 {
            get {
                object obj = ResourceManager.GetObject("down022", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap edit_10_icon079 {
            get {
                object obj = ResourceManager.GetObject("edit_10_icon079", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap email_11_icon080 {
            get {
                object obj = ResourceManager.GetObject("email_11_icon080", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap error_3_icon081 {
            get {
                object obj = ResourceManager.GetObject("error_3_icon081", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap error_4_icon082 {
            get {
                object obj = ResourceManager.GetObject("error_4_icon082", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap error_5_icon083 {
            get {
                object obj = ResourceManager.GetObject("error_5_icon083", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap error_6_icon084 {
            get {
                object obj = ResourceManager.GetObject("error_6_icon084", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap eye_6_icon {
            get {
                object obj = ResourceManager.GetObject("eye_6_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fabric_plaid {
            get {
                object obj = ResourceManager.GetObject("fabric_plaid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fake_luxury {
            get {
                object obj = ResourceManager.GetObject("fake_luxury", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap felt {
            get {
                object obj = ResourceManager.GetObject("felt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap files_24 {
            get {
                object obj = ResourceManager.GetObject("files_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap files_yellow_24 {
            get {
                object obj = ResourceManager.GetObject("files_yellow_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap files_yellow024 {
            get {
                object obj = ResourceManager.GetObject("files_yellow024", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fix_128 {
            get {
                object obj = ResourceManager.GetObject("fix_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fix_32 {
            get {
                object obj = ResourceManager.GetObject("fix_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fix_64 {
            get {
                object obj = ResourceManager.GetObject("fix_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_2_icon085 {
            get {
                object obj = ResourceManager.GetObject("folder_2_icon085", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_5_icon086 {
            get {
                object obj = ResourceManager.GetObject("folder_5_icon086", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap folder_icon087 {
            get {
                object obj = ResourceManager.GetObject("folder_icon087", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap full_folder_icon088 {
            get {
                object obj = ResourceManager.GetObject("full_folder_icon088", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap furley_bg {
            get {
                object obj = ResourceManager.GetObject("furley_bg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_128 {
            get {
                object obj = ResourceManager.GetObject("gear_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_24 {
            get {
                object obj = ResourceManager.GetObject("gear_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_24_DIS {
            get {
                object obj = ResourceManager.GetObject("gear_24_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_24_HOT {
            get {
                object obj = ResourceManager.GetObject("gear_24_HOT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_32 {
            get {
                object obj = ResourceManager.GetObject("gear_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_32_DIS {
            get {
                object obj = ResourceManager.GetObject("gear_32_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_32_HOT {
            get {
                object obj = ResourceManager.GetObject("gear_32_HOT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear_64 {
            get {
                object obj = ResourceManager.GetObject("gear_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gear025 {
            get {
                object obj = ResourceManager.GetObject("gear025", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap globe_64 {
            get {
                object obj = ResourceManager.GetObject("globe_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_128 {
            get {
                object obj = ResourceManager.GetObject("group_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon group_24 {
            get {
                object obj = ResourceManager.GetObject("group_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_32 {
            get {
                object obj = ResourceManager.GetObject("group_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_64 {
            get {
                object obj = ResourceManager.GetObject("group_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_add_16 {
            get {
                object obj = ResourceManager.GetObject("group_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_add_24 {
            get {
                object obj = ResourceManager.GetObject("group_add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_add029 {
            get {
                object obj = ResourceManager.GetObject("group_add029", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hand_32 {
            get {
                object obj = ResourceManager.GetObject("hand_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hand030 {
            get {
                object obj = ResourceManager.GetObject("hand030", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_2_icon089 {
            get {
                object obj = ResourceManager.GetObject("help_2_icon089", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_3_icon090 {
            get {
                object obj = ResourceManager.GetObject("help_3_icon090", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_4_icon091 {
            get {
                object obj = ResourceManager.GetObject("help_4_icon091", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_icon {
            get {
                object obj = ResourceManager.GetObject("help_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_24 {
            get {
                object obj = ResourceManager.GetObject("home_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon home_24_1 {
            get {
                object obj = ResourceManager.GetObject("home_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_32 {
            get {
                object obj = ResourceManager.GetObject("home_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_64 {
            get {
                object obj = ResourceManager.GetObject("home_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_add_128 {
            get {
                object obj = ResourceManager.GetObject("home_add_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_add_32 {
            get {
                object obj = ResourceManager.GetObject("home_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_add_64 {
            get {
                object obj = ResourceManager.GetObject("home_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_delete_64 {
            get {
                object obj = ResourceManager.GetObject("home_delete_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_info_64 {
            get {
                object obj = ResourceManager.GetObject("home_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home_info_64033 {
            get {
                object obj = ResourceManager.GetObject("home_info_64033", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap home031 {
            get {
                object obj = ResourceManager.GetObject("home031", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_2_icon092 {
            get {
                object obj = ResourceManager.GetObject("info_2_icon092", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_5_icon093 {
            get {
                object obj = ResourceManager.GetObject("info_5_icon093", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_6_icon094 {
            get {
                object obj = ResourceManager.GetObject("info_6_icon094", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_blue_64 {
            get {
                object obj = ResourceManager.GetObject("info_blue_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_orange_64 {
            get {
                object obj = ResourceManager.GetObject("info_orange_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_red_64 {
            get {
                object obj = ResourceManager.GetObject("info_red_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap labor_24 {
            get {
                object obj = ResourceManager.GetObject("labor_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap labor_32 {
            get {
                object obj = ResourceManager.GetObject("labor_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap labor_32144 {
            get {
                object obj = ResourceManager.GetObject("labor_32144", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap last_64 {
            get {
                object obj = ResourceManager.GetObject("last_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap last_add_64 {
            get {
                object obj = ResourceManager.GetObject("last_add_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap last_add_64146 {
            get {
                object obj = ResourceManager.GetObject("last_add_64146", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap last_config_64 {
            get {
                object obj = ResourceManager.GetObject("last_config_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap last_config_64147 {
            get {
                object obj = ResourceManager.GetObject("last_config_64147", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap last_write_64 {
            get {
                object obj = ResourceManager.GetObject("last_write_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap light_alu {
            get {
                object obj = ResourceManager.GetObject("light_alu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap line_chart_2_icon095 {
            get {
                object obj = ResourceManager.GetObject("line_chart_2_icon095", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap line_chart_3_icon096 {
            get {
                object obj = ResourceManager.GetObject("line_chart_3_icon096", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap line_chart_4_icon097 {
            get {
                object obj = ResourceManager.GetObject("line_chart_4_icon097", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap line_chart_icon098 {
            get {
                object obj = ResourceManager.GetObject("line_chart_icon098", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linen_bg_tile {
            get {
                object obj = ResourceManager.GetObject("linen_bg_tile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap linen_bg_tile_dark {
            get {
                object obj = ResourceManager.GetObject("linen_bg_tile_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loan_back_64 {
            get {
                object obj = ResourceManager.GetObject("loan_back_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loan_back_64148 {
            get {
                object obj = ResourceManager.GetObject("loan_back_64148", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lock_128 {
            get {
                object obj = ResourceManager.GetObject("lock_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lock_16 {
            get {
                object obj = ResourceManager.GetObject("lock_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lock_16149 {
            get {
                object obj = ResourceManager.GetObject("lock_16149", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lock_24 {
            get {
                object obj = ResourceManager.GetObject("lock_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon lock_24_1 {
            get {
                object obj = ResourceManager.GetObject("lock_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap lock_64 {
            get {
                object obj = ResourceManager.GetObject("lock_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap magnifier_4_icon {
            get {
                object obj = ResourceManager.GetObject("magnifier_4_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap mail_16 {
            get {
                object obj = ResourceManager.GetObject("mail_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap mail_24 {
            get {
                object obj = ResourceManager.GetObject("mail_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon mail_24_1 {
            get {
                object obj = ResourceManager.GetObject("mail_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap mail_32 {
            get {
                object obj = ResourceManager.GetObject("mail_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap mailbox_write_24150 {
            get {
                object obj = ResourceManager.GetObject("mailbox_write_24150", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap map_pin_32 {
            get {
                object obj = ResourceManager.GetObject("map_pin_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap map_pin_32_DIS {
            get {
                object obj = ResourceManager.GetObject("map_pin_32_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap monitor_128 {
            get {
                object obj = ResourceManager.GetObject("monitor_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap multi_files_3_icon099 {
            get {
                object obj = ResourceManager.GetObject("multi_files_3_icon099", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap multi_files_4_icon100 {
            get {
                object obj = ResourceManager.GetObject("multi_files_4_icon100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon network_24 {
            get {
                object obj = ResourceManager.GetObject("network_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap network_24151 {
            get {
                object obj = ResourceManager.GetObject("network_24151", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap network_add_24 {
            get {
                object obj = ResourceManager.GetObject("network_add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap network_add_24152 {
            get {
                object obj = ResourceManager.GetObject("network_add_24152", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_128 {
            get {
                object obj = ResourceManager.GetObject("next_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_128154 {
            get {
                object obj = ResourceManager.GetObject("next_128154", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_24 {
            get {
                object obj = ResourceManager.GetObject("next_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_24153 {
            get {
                object obj = ResourceManager.GetObject("next_24153", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_32 {
            get {
                object obj = ResourceManager.GetObject("next_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_48 {
            get {
                object obj = ResourceManager.GetObject("next_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_64 {
            get {
                object obj = ResourceManager.GetObject("next_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap next_72 {
            get {
                object obj = ResourceManager.GetObject("next_72", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap No_Checks {
            get {
                object obj = ResourceManager.GetObject("No_Checks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap notepad_128 {
            get {
                object obj = ResourceManager.GetObject("notepad_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap notepad_128155 {
            get {
                object obj = ResourceManager.GetObject("notepad_128155", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap notepad_24 {
            get {
                object obj = ResourceManager.GetObject("notepad_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap notepad_64 {
            get {
                object obj = ResourceManager.GetObject("notepad_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap notepad_next_24 {
            get {
                object obj = ResourceManager.GetObject("notepad_next_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap notepad_next_24156 {
            get {
                object obj = ResourceManager.GetObject("notepad_next_24156", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ok_128 {
            get {
                object obj = ResourceManager.GetObject("ok_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ok_64 {
            get {
                object obj = ResourceManager.GetObject("ok_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ok_64_green {
            get {
                object obj = ResourceManager.GetObject("ok_64_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ok_64157 {
            get {
                object obj = ResourceManager.GetObject("ok_64157", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap paper_1 {
            get {
                object obj = ResourceManager.GetObject("paper_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap paper_2 {
            get {
                object obj = ResourceManager.GetObject("paper_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap paper_2_light {
            get {
                object obj = ResourceManager.GetObject("paper_2_light", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap paper_clip_32 {
            get {
                object obj = ResourceManager.GetObject("paper_clip_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap paste_16 {
            get {
                object obj = ResourceManager.GetObject("paste_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pen_128 {
            get {
                object obj = ResourceManager.GetObject("pen_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pen_128158 {
            get {
                object obj = ResourceManager.GetObject("pen_128158", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pen_24 {
            get {
                object obj = ResourceManager.GetObject("pen_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon pen_24_1 {
            get {
                object obj = ResourceManager.GetObject("pen_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pen_32 {
            get {
                object obj = ResourceManager.GetObject("pen_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap picture_attachment_icon102 {
            get {
                object obj = ResourceManager.GetObject("picture_attachment_icon102", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pie_chart_2_icon103 {
            get {
                object obj = ResourceManager.GetObject("pie_chart_2_icon103", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pie_chart_3_icon104 {
            get {
                object obj = ResourceManager.GetObject("pie_chart_3_icon104", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap pie_chart_icon105 {
            get {
                object obj = ResourceManager.GetObject("pie_chart_icon105", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap police_badge_3_icon106 {
            get {
                object obj = ResourceManager.GetObject("police_badge_3_icon106", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap police_badge_icon107 {
            get {
                object obj = ResourceManager.GetObject("police_badge_icon107", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap policeman_64 {
            get {
                object obj = ResourceManager.GetObject("policeman_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap preview_32 {
            get {
                object obj = ResourceManager.GetObject("preview_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap preview_64 {
            get {
                object obj = ResourceManager.GetObject("preview_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap primary_key_128 {
            get {
                object obj = ResourceManager.GetObject("primary_key_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap printer_24162 {
            get {
                object obj = ResourceManager.GetObject("printer_24162", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap protection_24 {
            get {
                object obj = ResourceManager.GetObject("protection_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap protection_64 {
            get {
                object obj = ResourceManager.GetObject("protection_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap protection_64163 {
            get {
                object obj = ResourceManager.GetObject("protection_64163", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Recurring_Payment {
            get {
                object obj = ResourceManager.GetObject("Recurring_Payment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon refund_24 {
            get {
                object obj = ResourceManager.GetObject("refund_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap refund_64 {
            get {
                object obj = ResourceManager.GetObject("refund_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap refund_64164 {
            get {
                object obj = ResourceManager.GetObject("refund_64164", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon reload_24 {
            get {
                object obj = ResourceManager.GetObject("reload_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reload_32 {
            get {
                object obj = ResourceManager.GetObject("reload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reload_64 {
            get {
                object obj = ResourceManager.GetObject("reload_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap remove_file_2_icon108 {
            get {
                object obj = ResourceManager.GetObject("remove_file_2_icon108", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap remove_file_icon109 {
            get {
                object obj = ResourceManager.GetObject("remove_file_icon109", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap remove_folder_2_icon110 {
            get {
                object obj = ResourceManager.GetObject("remove_folder_2_icon110", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap remove_folder_icon111 {
            get {
                object obj = ResourceManager.GetObject("remove_folder_icon111", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reward_24 {
            get {
                object obj = ResourceManager.GetObject("reward_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap reward_24166 {
            get {
                object obj = ResourceManager.GetObject("reward_24166", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap robot_16 {
            get {
                object obj = ResourceManager.GetObject("robot_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap robot_32 {
            get {
                object obj = ResourceManager.GetObject("robot_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap rough_diagonal {
            get {
                object obj = ResourceManager.GetObject("rough_diagonal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap rows_128 {
            get {
                object obj = ResourceManager.GetObject("rows_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap safetybox_64 {
            get {
                object obj = ResourceManager.GetObject("safetybox_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap scissors_16 {
            get {
                object obj = ResourceManager.GetObject("scissors_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap script_128 {
            get {
                object obj = ResourceManager.GetObject("script_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap script_64 {
            get {
                object obj = ResourceManager.GetObject("script_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_128 {
            get {
                object obj = ResourceManager.GetObject("server_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_32 {
            get {
                object obj = ResourceManager.GetObject("server_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_64 {
            get {
                object obj = ResourceManager.GetObject("server_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_ok_128 {
            get {
                object obj = ResourceManager.GetObject("server_ok_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_ok_32 {
            get {
                object obj = ResourceManager.GetObject("server_ok_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap server_ok_64 {
            get {
                object obj = ResourceManager.GetObject("server_ok_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap share_2_icon112 {
            get {
                object obj = ResourceManager.GetObject("share_2_icon112", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap share_3_icon113 {
            get {
                object obj = ResourceManager.GetObject("share_3_icon113", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap share_4_icon114 {
            get {
                object obj = ResourceManager.GetObject("share_4_icon114", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap shipping_box_13_icon116 {
            get {
                object obj = ResourceManager.GetObject("shipping_box_13_icon116", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap shipping_box_3_icon115 {
            get {
                object obj = ResourceManager.GetObject("shipping_box_3_icon115", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sphere_close_64 {
            get {
                object obj = ResourceManager.GetObject("sphere_close_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sphere_info_64 {
            get {
                object obj = ResourceManager.GetObject("sphere_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap sphere_ok_64 {
            get {
                object obj = ResourceManager.GetObject("sphere_ok_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap square_blue_24 {
            get {
                object obj = ResourceManager.GetObject("square_blue_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap square_blue_64 {
            get {
                object obj = ResourceManager.GetObject("square_blue_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap square_green_24 {
            get {
                object obj = ResourceManager.GetObject("square_green_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap square_green_64 {
            get {
                object obj = ResourceManager.GetObject("square_green_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_2_icon117 {
            get {
                object obj = ResourceManager.GetObject("star_2_icon117", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_3_icon118 {
            get {
                object obj = ResourceManager.GetObject("star_3_icon118", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_32 {
            get {
                object obj = ResourceManager.GetObject("star_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_32_DIS {
            get {
                object obj = ResourceManager.GetObject("star_32_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_32_dis174 {
            get {
                object obj = ResourceManager.GetObject("star_32_dis174", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_32_HOT {
            get {
                object obj = ResourceManager.GetObject("star_32_HOT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_32_hot175 {
            get {
                object obj = ResourceManager.GetObject("star_32_hot175", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_32173 {
            get {
                object obj = ResourceManager.GetObject("star_32173", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_4_icon119 {
            get {
                object obj = ResourceManager.GetObject("star_4_icon119", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_6_icon120 {
            get {
                object obj = ResourceManager.GetObject("star_6_icon120", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_7_icon121 {
            get {
                object obj = ResourceManager.GetObject("star_7_icon121", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap star_icon122 {
            get {
                object obj = ResourceManager.GetObject("star_icon122", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap stop_2_icon123 {
            get {
                object obj = ResourceManager.GetObject("stop_2_icon123", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap stop_3_icon124 {
            get {
                object obj = ResourceManager.GetObject("stop_3_icon124", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap stop_4_icon125 {
            get {
                object obj = ResourceManager.GetObject("stop_4_icon125", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap table_64 {
            get {
                object obj = ResourceManager.GetObject("table_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon telephone_24 {
            get {
                object obj = ResourceManager.GetObject("telephone_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap telephone_32 {
            get {
                object obj = ResourceManager.GetObject("telephone_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon telephone_32_ico {
            get {
                object obj = ResourceManager.GetObject("telephone_32_ico", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap terminate_process_delete_64 {
            get {
                object obj = ResourceManager.GetObject("terminate_process_delete_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap terminate_process_reload_64 {
            get {
                object obj = ResourceManager.GetObject("terminate_process_reload_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_bold_48 {
            get {
                object obj = ResourceManager.GetObject("text_bold_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_bullets_48 {
            get {
                object obj = ResourceManager.GetObject("text_bullets_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_center_48 {
            get {
                object obj = ResourceManager.GetObject("text_center_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_file_3_icon126 {
            get {
                object obj = ResourceManager.GetObject("text_file_3_icon126", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_italic_48 {
            get {
                object obj = ResourceManager.GetObject("text_italic_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_justify_48 {
            get {
                object obj = ResourceManager.GetObject("text_justify_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_left_48 {
            get {
                object obj = ResourceManager.GetObject("text_left_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_link_24 {
            get {
                object obj = ResourceManager.GetObject("text_link_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_numbers_48 {
            get {
                object obj = ResourceManager.GetObject("text_numbers_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_right_48 {
            get {
                object obj = ResourceManager.GetObject("text_right_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap text_underline_48 {
            get {
                object obj = ResourceManager.GetObject("text_underline_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_11_icon130 {
            get {
                object obj = ResourceManager.GetObject("time_11_icon130", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_12_icon131 {
            get {
                object obj = ResourceManager.GetObject("time_12_icon131", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_13_icon132 {
            get {
                object obj = ResourceManager.GetObject("time_13_icon132", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_4_icon127 {
            get {
                object obj = ResourceManager.GetObject("time_4_icon127", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_8_icon128 {
            get {
                object obj = ResourceManager.GetObject("time_8_icon128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap time_9_icon129 {
            get {
                object obj = ResourceManager.GetObject("time_9_icon129", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap trash_can_3_icon133 {
            get {
                object obj = ResourceManager.GetObject("trash_can_3_icon133", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap trash_can_4_icon134 {
            get {
                object obj = ResourceManager.GetObject("trash_can_4_icon134", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap trash_can_5_icon135 {
            get {
                object obj = ResourceManager.GetObject("trash_can_5_icon135", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon ums_32 {
            get {
                object obj = ResourceManager.GetObject("ums_32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap up_24 {
            get {
                object obj = ResourceManager.GetObject("up_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap up_24177 {
            get {
                object obj = ResourceManager.GetObject("up_24177", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap up_32 {
            get {
                object obj = ResourceManager.GetObject("up_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_12_icon136 {
            get {
                object obj = ResourceManager.GetObject("user_12_icon136", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_128 {
            get {
                object obj = ResourceManager.GetObject("user_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_128_DIS {
            get {
                object obj = ResourceManager.GetObject("user_128_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_128_HOT {
            get {
                object obj = ResourceManager.GetObject("user_128_HOT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_24 {
            get {
                object obj = ResourceManager.GetObject("user_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon user_24_1 {
            get {
                object obj = ResourceManager.GetObject("user_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_32 {
            get {
                object obj = ResourceManager.GetObject("user_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_48_DIS {
            get {
                object obj = ResourceManager.GetObject("user_48_DIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap user_64 {
            get {
                object obj = ResourceManager.GetObject("user_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap users_32 {
            get {
                object obj = ResourceManager.GetObject("users_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_128_orange {
            get {
                object obj = ResourceManager.GetObject("warning_128_orange", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_128_yellow {
            get {
                object obj = ResourceManager.GetObject("warning_128_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_4_icon137 {
            get {
                object obj = ResourceManager.GetObject("warning_4_icon137", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_5_icon138 {
            get {
                object obj = ResourceManager.GetObject("warning_5_icon138", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_6_icon139 {
            get {
                object obj = ResourceManager.GetObject("warning_6_icon139", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_7_icon140 {
            get {
                object obj = ResourceManager.GetObject("warning_7_icon140", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap warning_icon141 {
            get {
                object obj = ResourceManager.GetObject("warning_icon141", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon weight_24 {
            get {
                object obj = ResourceManager.GetObject("weight_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap weight_32 {
            get {
                object obj = ResourceManager.GetObject("weight_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap weight_32179 {
            get {
                object obj = ResourceManager.GetObject("weight_32179", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap weight_cancel_64 {
            get {
                object obj = ResourceManager.GetObject("weight_cancel_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap weight_info_64 {
            get {
                object obj = ResourceManager.GetObject("weight_info_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap weight_ok_64 {
            get {
                object obj = ResourceManager.GetObject("weight_ok_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap white_leather {
            get {
                object obj = ResourceManager.GetObject("white_leather", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap white_leather_medium {
            get {
                object obj = ResourceManager.GetObject("white_leather_medium", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap whitey {
            get {
                object obj = ResourceManager.GetObject("whitey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap window_24 {
            get {
                object obj = ResourceManager.GetObject("window_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon window_24_1 {
            get {
                object obj = ResourceManager.GetObject("window_24_1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap window_24183 {
            get {
                object obj = ResourceManager.GetObject("window_24183", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap window_add_24 {
            get {
                object obj = ResourceManager.GetObject("window_add_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap window_add_24184 {
            get {
                object obj = ResourceManager.GetObject("window_add_24184", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap window_remove_icon142 {
            get {
                object obj = ResourceManager.GetObject("window_remove_icon142", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon world_24 {
            get {
                object obj = ResourceManager.GetObject("world_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Wrench {
            get {
                object obj = ResourceManager.GetObject("Wrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap x_mark_2_icon143 {
            get {
                object obj = ResourceManager.GetObject("x_mark_2_icon143", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap x_mark_icon {
            get {
                object obj = ResourceManager.GetObject("x_mark_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
