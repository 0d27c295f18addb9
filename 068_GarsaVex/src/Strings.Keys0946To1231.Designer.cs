namespace GarsaVex {
    internal partial class Strings {
        
        internal static string s0946 {
            get {
                return ResourceManager.GetString("s0946", resourceCulture);
            }
        }
        
        internal static string s0947 {
            get {
                return ResourceManager.GetString("s0947", resourceCulture);
            }
        }
        
        internal static string s0948 {
            get {
                return ResourceManager.GetString("s0948", resourceCulture);
            }
        }
        
        internal static string s0949 {
            get {
                return ResourceManager.GetString("s0949", resourceCulture);
            }
        }
        
        internal static string s0950 {
            get {
                return ResourceManager.GetString("s0950", resourceCulture);
            }
        }
        
        internal static string s0951 {
            get {
                return ResourceManager.GetString("s0951", resourceCulture);
            }
        }
        
        internal static string s0952 {
            get {
                return ResourceManager.GetString("s0952", resourceCulture);
            }
        }
        
        internal static string s0953 {
            get {
                return ResourceManager.GetString("s0953", resourceCulture);
            }
        }
        
        internal static string s0954 {
            get {
                return ResourceManager.GetString("s0954", resourceCulture);
            }
        }
        
        internal static string s0955 {
            get {
                return ResourceManager.GetString("s0955", resourceCulture);
            }
        }
        
        internal static string s0956 {
            get {
                return ResourceManager.GetString("s0956", resourceCulture);
            }
        }
        
        internal static string s0957 {
            get {
                return ResourceManager.GetString("s0957", resourceCulture);
            }
        }
        
        internal static string s0958 {
            get {
                return ResourceManager.GetString("s0958", resourceCulture);
            }
        }
        
        internal static string s0959 {
            get {
                return ResourceManager.GetString("s0959", resourceCulture);
            }
        }
        
        internal static string s0960 {
            get {
                return ResourceManager.GetString("s0960", resourceCulture);
            }
        }
        
        internal static string s0961 {
            get {
                return ResourceManager.GetString("s0961", resourceCulture);
            }
        }
        
        internal static string s0962 {
            get {
                return ResourceManager.GetString("s0962", resourceCulture);
            }
        }
        
        internal static string s0963 {
            get {
                return ResourceManager.GetString("s0963", resourceCulture);
            }
        }
        
        internal static string s0964 {
            get {
                return ResourceManager.GetString("s0964", resourceCulture);
            }
        }
        
        internal static string s0965 {
            get {
                return ResourceManager.GetString("s0965", resourceCulture);
            }
        }
        
        internal static string s0966 {
            get {
                return ResourceManager.GetString("s0966", resourceCulture);
            }
        }
        
        internal static string s0967 {
            get {
                return ResourceManager.GetString("s0967", resourceCulture);
            }
        }
        
        internal static string s0968 {
            get {
                return ResourceManager.GetString("s0968", resourceCulture);
            }
        }
        
        internal static string s0969 {
            get {
                return ResourceManager.GetString("s0969", resourceCulture);
            }
        }
        
        internal static string s0970 {
            get {
                return ResourceManager.GetString("s0970", resourceCulture);
            }
        }
        
        internal static string s0971 {
            get {
                return ResourceManager.GetString("s0971", resourceCulture);
            }
        }
        
        internal static string s0972 {
            get {
                return ResourceManager.GetString("s0972", resourceCulture);
            }
        }
        
        internal static string s0973 {
            get {
                return ResourceManager.GetString("s0973", resourceCulture);
            }
        }
        
        internal static string s0974 {
            get {
                return ResourceManager.GetString("s0974", resourceCulture);
            }
        }
        
        internal static string s0975 {
            get {
                return ResourceManager.GetString("s0975", resourceCulture);
            }
        }
        
        internal static string s0976 {
            get {
                return ResourceManager.GetString("s0976", resourceCulture);
            }
        }
        
        internal static string s0977 {
            get {
                return ResourceManager.GetString("s0977", resourceCulture);
            }
        }
        
        internal static string s0978 {
            get {
                return ResourceManager.GetString("s0978", resourceCulture);
            }
        }
        
        internal static string s0979 {
            get {
                return ResourceManager.GetString("s0979", resourceCulture);
            }
        }
        
        internal static string s0980 {
            get {
                return ResourceManager.GetString("s0980", resourceCulture);
            }
        }
        
        internal static string s0981 {
            get {
                return ResourceManager.GetString("s0981", resourceCulture);
            }
        }
        
        internal static string s0982 {
            get {
                return ResourceManager.GetString("s0982", resourceCulture);
            }
        }
        
        internal static string s0983 {
            get {
                return ResourceManager.GetString("s0983", resourceCulture);
            }
        }
        
        internal static string s0984 {
            get {
                return ResourceManager.GetString("s0984", resourceCulture);
            }
        }
        
        internal static string s0985 {
            get {
                return ResourceManager.GetString("s0985", resourceCulture);
            }
        }
        
        internal static string s0986 {
            get {
                return ResourceManager.GetString("s0986", resourceCulture);
            }
        }
        
        internal static string s0987 {
            get {
                return ResourceManager.GetString("s0987", resourceCulture);
            }
        }
        
        internal static string s0988 {
            get {
                return ResourceManager.GetString("s0988", resourceCulture);
            }
        }
        
        internal static string s0989 {
            get {
                return ResourceManager.GetString("s0989", resourceCulture);
            }
        }
        
        internal static string s0990 {
            get {
                return ResourceManager.GetString("s0990", resourceCulture);
            }
        }
        
        internal static string s0991 {
            get {
                return ResourceManager.GetString("s0991", resourceCulture);
            }
        }
        
        internal static string s0992 {
            get {
                return ResourceManager.GetString("s0992", resourceCulture);
            }
        }
        
        internal static string s0993 {
            get {
                return ResourceManager.GetString("s0993", resourceCulture);
            }
        }
        
        internal static string s0994 {
            get {
                return ResourceManager.GetString("s0994", resourceCulture);
            }
        }
        
        internal static string s0995 {
            get {
                return ResourceManager.GetString("s0995", resourceCulture);
            }
        }
        
        internal static string s0996 {
            get {
                return ResourceManager.GetString("s0996", resourceCulture);
            }
        }
        
        internal static string s0997 {
            get {
                return ResourceManager.GetString("s0997", resourceCulture);
            }
        }
        
        internal static string s0998 {
            get {
                return ResourceManager.GetString("s0998", resourceCulture);
            }
        }
        
        internal static string s0999 {
            get {
                return ResourceManager.GetString("s0999", resourceCulture);
            }
        }
        
        internal static string s1000 {
            get {
                return ResourceManager.GetString("s1000", resourceCulture);
            }
        }
        
        internal static string s1001 {
            get {
                return ResourceManager.GetString("s1001", resourceCulture);
            }
        }
        
        internal static string s1002 {
            get {
                return ResourceManager.GetString("s1002", resourceCulture);
            }
        }
        
        internal static string s1003 {
            get {
                return ResourceManager.GetString("s1003", resourceCulture);
            }
        }
        
        internal static string s1004 {
            get {
                return ResourceManager.GetString("s1004", resourceCulture);
            }
        }
        
        internal static string s1005 {
            get {
                return ResourceManager.GetString("s1005", resourceCulture);
            }
        }
        
        internal static string s1006 {
            get {
                return ResourceManager.GetString("s1006", resourceCulture);
            }
        }
        
        internal static string s1007 {
            get {
                return ResourceManager.GetString("s1007", resourceCulture);
            }
        }
        
        internal static string s1008 {
            get {
                return ResourceManager.GetString("s1008", resourceCulture);
            }
        }
        
        internal static string s1009 {
            get {
                return ResourceManager.GetString("s1009", resourceCulture);
            }
        }
        
        internal static string s1010 {
            get {
                return ResourceManager.GetString("s1010", resourceCulture);
            }
        }
        
        internal static string s1011 {
            get {
                return ResourceManager.GetString("s1011", resourceCulture);
            }
        }
        
        internal static string s1012 {
            get {
                return ResourceManager.GetString("s1012", resourceCulture);
            }
        }
        
        internal static string s1013 {
            get {
                return ResourceManager.GetString("s1013", resourceCulture);
            }
        }
        
        internal static string s1014 {
            get {
                return ResourceManager.GetString("s1014", resourceCulture);
            }
        }
        
        internal static string s1015 {
            get {
                return ResourceManager.GetString("s1015", resourceCulture);
            }
        }
        
        internal static string s1016 {
            get {
                return ResourceManager.GetString("s1016", resourceCulture);
            }
        }
        
        internal static string s1017 {
            get {
                return ResourceManager.GetString("s1017", resourceCulture);
            }
        }
        
        internal static string s1018 {
            get {
                return ResourceManager.GetString("s1018", resourceCulture);
            }
        }
        
        internal static string s1019 {
            get {
                return ResourceManager.GetString("s1019", resourceCulture);
            }
        }
        
        internal static string s1020 {
            get {
                return ResourceManager.GetString("s1020", resourceCulture);
            }
        }
        
        internal static string s1021 {
            get {
                return ResourceManager.GetString("s1021", resourceCulture);
            }
        }
        
        internal static string s1022 {
            get {
                return ResourceManager.GetString("s1022", resourceCulture);
            }
        }
        
        internal static string s1023 {
            get {
                return ResourceManager.GetString("s1023", resourceCulture);
            }
        }
        
        internal static string s1024 {
            get {
                return ResourceManager.GetString("s1024", resourceCulture);
            }
        }
        
        internal static string s1025 {
            get {
                return ResourceManager.GetString("s1025", resourceCulture);
            }
        }
        
        internal static string s1026 {
            get {
                return ResourceManager.GetString("s1026", resourceCulture);
            }
        }
        
        internal static string s1027 {
            get {
                return ResourceManager.GetString("s1027", resourceCulture);
            }
        }
        
        internal static string s1028 {
            get {
                return ResourceManager.GetString("s1028", resourceCulture);
            }
        }
        
        internal static string s1029 {
            get {
                return ResourceManager.GetString("s1029", resourceCulture);
            }
        }
        
        internal static string s1030 {
            get {
                return ResourceManager.GetString("s1030", resourceCulture);
            }
        }
        
        internal static string s1031 {
            get {
                return ResourceManager.GetString("s1031", resourceCulture);
            }
        }
        
        internal static string s1032 {
            get {
                return ResourceManager.GetString("s1032", resourceCulture);
            }
        }
        
        internal static string s1033 {
            get {
                return ResourceManager.GetString("s1033", resourceCulture);
            }
        }
        
        internal static string s1034 {
            get {
                return ResourceManager.GetString("s1034", resourceCulture);
            }
        }
        
        internal static string s1035 {
            get {
                return ResourceManager.GetString("s1035", resourceCulture);
            }
        }
        
        internal static string s1036 {
            get {
                return ResourceManager.GetString("s1036", resourceCulture);
            }
        }
        
        internal static string s1037 {
            get {
                return ResourceManager.GetString("s1037", resourceCulture);
            }
        }
        
        internal static string s1038 {
            get {
                return ResourceManager.GetString("s1038", resourceCulture);
            }
        }
        
        internal static string s1039 {
            get {
                return ResourceManager.GetString("s1039", resourceCulture);
            }
        }
        
        internal static string s1040 {
            get {
                return ResourceManager.GetString("s1040", resourceCulture);
            }
        }
        
        internal static string s1041 {
            get {
                return ResourceManager.GetString("s1041", resourceCulture);
            }
        }
        
        internal static string s1042 {
            get {
                return ResourceManager.GetString("s1042", resourceCulture);
            }
        }
        
        internal static string s1043 {
            get {
                return ResourceManager.GetString("s1043", resourceCulture);
            }
        }
        
        internal static string s1044 {
            get {
                return ResourceManager.GetString("s1044", resourceCulture);
            }
        }
        
        internal static string s1045 {
            get {
                return ResourceManager.GetString("s1045", resourceCulture);
            }
        }
        
        internal static string s1046 {
            get {
                return ResourceManager.GetString("s1046", resourceCulture);
            }
        }
        
        internal static string s1047 {
            get {
                return ResourceManager.GetString("s1047", resourceCulture);
            }
        }
        
        internal static string s1048 {
            get {
                return ResourceManager.GetString("s1048", resourceCulture);
            }
        }
        
        internal static string s1049 {
            get {
                return ResourceManager.GetString("s1049", resourceCulture);
            }
        }
        
        internal static string s1050 {
            get {
                return ResourceManager.GetString("s1050", resourceCulture);
            }
        }
        
        internal static string s1051 {
            get {
                return ResourceManager.GetString("s1051", resourceCulture);
            }
        }
        
        internal static string s1052 {
            get {
                return ResourceManager.GetString("s1052", resourceCulture);
            }
        }
        
        internal static string s1053 {
            get {
                return ResourceManager.GetString("s1053", resourceCulture);
            }
        }
        
        internal static string s1054 {
            get {
                return ResourceManager.GetString("s1054", resourceCulture);
            }
        }
        
        internal static string s1055 {
            get {
                return ResourceManager.GetString("s1055", resourceCulture);
            }
        }
        
        internal static string s1056 {
            get {
                return ResourceManager.GetString("s1056", resourceCulture);
            }
        }
        
        internal static string s1057 {
            get {
                return ResourceManager.GetString("s1057", resourceCulture);
            }
        }
        
        internal static string s1058 {
            get {
                return ResourceManager.GetString("s1058", resourceCulture);
            }
        }
        
        internal static string s1059 {
            get {
                return ResourceManager.GetString("s1059", resourceCulture);
            }
        }
        
        internal static string s1060 {
            get {
                return ResourceManager.GetString("s1060", resourceCulture);
            }
        }
        
        internal static string s1061 {
            get {
                return ResourceManager.GetString("s1061", resourceCulture);
            }
        }
        
        internal static string s1062 {
            get {
                return ResourceManager.GetString("s1062", resourceCulture);
            }
        }
        
        internal static string s1063 {
            get {
                return ResourceManager.GetString("s1063", resourceCulture);
            }
        }
        
        internal static string s1064 {
            get {
                return ResourceManager.GetString("s1064", resourceCulture);
            }
        }
        
        internal static string s1065 {
            get {
                return ResourceManager.GetString("s1065", resourceCulture);
            }
        }
        
        internal static string s1066 {
            get {
                return ResourceManager.GetString("s1066", resourceCulture);
            }
        }
        
        internal static string s1067 {
            get {
                return ResourceManager.GetString("s1067", resourceCulture);
            }
        }
        
        internal static string s1068 {
            get {
                return ResourceManager.GetString("s1068", resourceCulture);
            }
        }
        
        internal static string s1069 {
            get {
                return ResourceManager.GetString("s1069", resourceCulture);
            }
        }
        
        internal static string s1070 {
            get {
                return ResourceManager.GetString("s1070", resourceCulture);
            }
        }
        
        internal static string s1071 {
            get {
                return ResourceManager.GetString("s1071", resourceCulture);
            }
        }
        
        internal static string s1072 {
            get {
                return ResourceManager.GetString("s1072", resourceCulture);
            }
        }
        
        internal static string s1073 {
            get {
                return ResourceManager.GetString("s1073", resourceCulture);
            }
        }
        
        internal static string s1074 {
            get {
                return ResourceManager.GetString("s1074", resourceCulture);
            }
        }
        
        internal static string s1075 {
            get {
                return ResourceManager.GetString("s1075", resourceCulture);
            }
        }
        
        internal static string s1076 {
            get {
                return ResourceManager.GetString("s1076", resourceCulture);
            }
        }
        
        internal static string s1077 {
            get {
                return ResourceManager.GetString("s1077", resourceCulture);
            }
        }
        
        internal static string s1078 {
            get {
                return ResourceManager.GetString("s1078", resourceCulture);
            }
        }
        
        internal static string s1079 {
            get {
                return ResourceManager.GetString("s1079", resourceCulture);
            }
        }
        
        internal static string s1080 {
            get {
                return ResourceManager.GetString("s1080", resourceCulture);
            }
        }
        
        internal static string s1081 {
            get {
                return ResourceManager.GetString("s1081", resourceCulture);
            }
        }
        
        internal static string s1082 {
            get {
                return ResourceManager.GetString("s1082", resourceCulture);
            }
        }
        
        internal static string s1083 {
            get {
                return ResourceManager.GetString("s1083", resourceCulture);
            }
        }
        
        internal static string s1084 {
            get {
                return ResourceManager.GetString("s1084", resourceCulture);
            }
        }
        
        internal static string s1085 {
            get {
                return ResourceManager.GetString("s1085", resourceCulture);
            }
        }
        
        internal static string s1086 {
            get {
                return ResourceManager.GetString("s1086", resourceCulture);
            }
        }
        
        internal static string s1087 {
            get {
                return ResourceManager.GetString("s1087", resourceCulture);
            }
        }
        
        internal static string s1088 {
            get {
                return ResourceManager.GetString("s1088", resourceCulture);
            }
        }
        
        internal static string s1089 {
            get {
                return ResourceManager.GetString("s1089", resourceCulture);
            }
        }
        
        internal static string s1090 {
            get {
                return ResourceManager.GetString("s1090", resourceCulture);
            }
        }
        
        internal static string s1091 {
            get {
                return ResourceManager.GetString("s1091", resourceCulture);
            }
        }
        
        internal static string s1092 {
            get {
                return ResourceManager.GetString("s1092", resourceCulture);
            }
        }
        
        internal static string s1093 {
            get {
                return ResourceManager.GetString("s1093", resourceCulture);
            }
        }
        
        internal static string s1094 {
            get {
                return ResourceManager.GetString("s1094", resourceCulture);
            }
        }
        
        internal static string s1095 {
            get {
                return ResourceManager.GetString("s1095", resourceCulture);
            }
        }
        
        internal static string s1096 {
            get {
                return ResourceManager.GetString("s1096", resourceCulture);
            }
        }
        
        internal static string s1097 {
            get {
                return ResourceManager.GetString("s1097", resourceCulture);
            }
        }
        
        internal static string s1098 {
            get {
                return ResourceManager.GetString("s1098", resourceCulture);
            }
        }
        
        internal static string s1099 {
            get {
                return ResourceManager.GetString("s1099", resourceCulture);
            }
        }
        
        internal static string s1100 {
            get {
                return ResourceManager.GetString("s1100", resourceCulture);
            }
        }
        
        internal static string s1101 {
            get {
                return ResourceManager.GetString("s1101", resourceCulture);
            }
        }
        
        internal static string s1102 {
            get {
                return ResourceManager.GetString("s1102", resourceCulture);
            }
        }
        
        internal static string s1103 {
            get {
                return ResourceManager.GetString("s1103", resourceCulture);
            }
        }
        
        internal static string s1104 {
            get {
                return ResourceManager.GetString("s1104", resourceCulture);
            }
        }
        
        internal static string s1105 {
            get {
                return ResourceManager.GetString("s1105", resourceCulture);
            }
        }
        
        internal static string s1106 {
            get {
                return ResourceManager.GetString("s1106", resourceCulture);
            }
        }
        
        internal static string s1107 {
            get {
                return ResourceManager.GetString("s1107", resourceCulture);
            }
        }
        
        internal static string s1108 {
            get {
                return ResourceManager.GetString("s1108", resourceCulture);
            }
        }
        
        internal static string s1109 {
            get {
                return ResourceManager.GetString("s1109", resourceCulture);
            }
        }
        
        internal static string s1110 {
            get {
                return ResourceManager.GetString("s1110", resourceCulture);
            }
        }
        
        internal static string s1111 {
            get {
                return ResourceManager.GetString("s1111", resourceCulture);
            }
        }
        
        internal static string s1112 {
            get {
                return ResourceManager.GetString("s1112", resourceCulture);
            }
        }
        
        internal static string s1113 {
            get {
                return ResourceManager.GetString("s1113", resourceCulture);
            }
        }
        
        internal static string s1114 {
            get {
                return ResourceManager.GetString("s1114", resourceCulture);
            }
        }
        
        internal static string s1115 {
            get {
                return ResourceManager.GetString("s1115", resourceCulture);
            }
        }
        
        internal static string s1116 {
            get {
                return ResourceManager.GetString("s1116", resourceCulture);
            }
        }
        
        internal static string s1117 {
            get {
                return ResourceManager.GetString("s1117", resourceCulture);
            }
        }
        
        internal static string s1118 {
            get {
                return ResourceManager.GetString("s1118", resourceCulture);
            }
        }
        
        internal static string s1119 {
            get {
                return ResourceManager.GetString("s1119", resourceCulture);
            }
        }
        
        internal static string s1120 {
            get {
                return ResourceManager.GetString("s1120", resourceCulture);
            }
        }
        
        internal static string s1121 {
            get {
                return ResourceManager.GetString("s1121", resourceCulture);
            }
        }
        
        internal static string s1122 {
            get {
                return ResourceManager.GetString("s1122", resourceCulture);
            }
        }
        
        internal static string s1123 {
            get {
                return ResourceManager.GetString("s1123", resourceCulture);
            }
        }
        
        internal static string s1124 {
            get {
                return ResourceManager.GetString("s1124", resourceCulture);
            }
        }
        
        internal static string s1125 {
            get {
                return ResourceManager.GetString("s1125", resourceCulture);
            }
        }
        
        internal static string s1126 {
            get {
                return ResourceManager.GetString("s1126", resourceCulture);
            }
        }
        
        internal static string s1127 {
            get {
                return ResourceManager.GetString("s1127", resourceCulture);
            }
        }
        
        internal static string s1128 {
            get {
                return ResourceManager.GetString("s1128", resourceCulture);
            }
        }
        
        internal static string s1129 {
            get {
                return ResourceManager.GetString("s1129", resourceCulture);
            }
        }
        
        internal static string s1130 {
            get {
                return ResourceManager.GetString("s1130", resourceCulture);
            }
        }
        
        internal static string s1131 {
            get {
                return ResourceManager.GetString("s1131", resourceCulture);
            }
        }
        
        internal static string s1132 {
            get {
                return ResourceManager.GetString("s1132", resourceCulture);
            }
        }
        
        internal static string s1133 {
            get {
                return ResourceManager.GetString("s1133", resourceCulture);
            }
        }
        
        internal static string s1134 {
            get {
                return ResourceManager.GetString("s1134", resourceCulture);
            }
        }
        
        internal static string s1135 {
            get {
                return ResourceManager.GetString("s1135", resourceCulture);
            }
        }
        
        internal static string s1136 {
            get {
                return ResourceManager.GetString("s1136", resourceCulture);
            }
        }
        
        internal static string s1137 {
            get {
                return ResourceManager.GetString("s1137", resourceCulture);
            }
        }
        
        internal static string s1138 {
            get {
                return ResourceManager.GetString("s1138", resourceCulture);
            }
        }
        
        internal static string s1139 {
            get {
                return ResourceManager.GetString("s1139", resourceCulture);
            }
        }
        
        internal static string s1140 {
            get {
                return ResourceManager.GetString("s1140", resourceCulture);
            }
        }
        
        internal static string s1141 {
            get {
                return ResourceManager.GetString("s1141", resourceCulture);
            }
        }
        
        internal static string s1142 {
            get {
                return ResourceManager.GetString("s1142", resourceCulture);
            }
        }
        
        internal static string s1143 {
            get {
                return ResourceManager.GetString("s1143", resourceCulture);
            }
        }
        
        internal static string s1144 {
            get {
                return ResourceManager.GetString("s1144", resourceCulture);
            }
        }
        
        internal static string s1145 {
            get {
                return ResourceManager.GetString("s1145", resourceCulture);
            }
        }
        
        internal static string s1146 {
            get {
                return ResourceManager.GetString("s1146", resourceCulture);
            }
        }
        
        internal static string s1147 {
            get {
                return ResourceManager.GetString("s1147", resourceCulture);
            }
        }
        
        internal static string s1148 {
            get {
                return ResourceManager.GetString("s1148", resourceCulture);
            }
        }
        
        internal static string s1149 {
            get {
                return ResourceManager.GetString("s1149", resourceCulture);
            }
        }
        
        internal static string s1150 {
            get {
                return ResourceManager.GetString("s1150", resourceCulture);
            }
        }
        
        internal static string s1151 {
            get {
                return ResourceManager.GetString("s1151", resourceCulture);
            }
        }
        
        internal static string s1152 {
            get {
                return ResourceManager.GetString("s1152", resourceCulture);
            }
        }
        
        internal static string s1153 {
            get {
                return ResourceManager.GetString("s1153", resourceCulture);
            }
        }
        
        internal static string s1154 {
            get {
                return ResourceManager.GetString("s1154", resourceCulture);
            }
        }
        
        internal static string s1155 {
            get {
                return ResourceManager.GetString("s1155", resourceCulture);
            }
        }
        
        internal static string s1156 {
            get {
                return ResourceManager.GetString("s1156", resourceCulture);
            }
        }
        
        internal static string s1157 {
            get {
                return ResourceManager.GetString("s1157", resourceCulture);
            }
        }
        
        internal static string s1158 {
            get {
                return ResourceManager.GetString("s1158", resourceCulture);
            }
        }
        
        internal static string s1159 {
            get {
                return ResourceManager.GetString("s1159", resourceCulture);
            }
        }
        
        internal static string s1160 {
            get {
                return ResourceManager.GetString("s1160", resourceCulture);
            }
        }
        
        internal static string s1161 {
            get {
                return ResourceManager.GetString("s1161", resourceCulture);
            }
        }
        
        internal static string s1162 {
            get {
                return ResourceManager.GetString("s1162", resourceCulture);
            }
        }
        
        internal static string s1163 {
            get {
                return ResourceManager.GetString("s1163", resourceCulture);
            }
        }
        
        internal static string s1164 {
            get {
                return ResourceManager.GetString("s1164", resourceCulture);
            }
        }
        
        internal static string s1165 {
            get {
                return ResourceManager.GetString("s1165", resourceCulture);
            }
        }
        
        internal static string s1166 {
            get {
                return ResourceManager.GetString("s1166", resourceCulture);
            }
        }
        
        internal static string s1167 {
            get {
                return ResourceManager.GetString("s1167", resourceCulture);
            }
        }
        
        internal static string s1168 {
            get {
                return ResourceManager.GetString("s1168", resourceCulture);
            }
        }
        
        internal static string s1169 {
            get {
                return ResourceManager.GetString("s1169", resourceCulture);
            }
        }
        
        internal static string s1170 {
            get {
                return ResourceManager.GetString("s1170", resourceCulture);
            }
        }
        
        internal static string s1171 {
            get {
                return ResourceManager.GetString("s1171", resourceCulture);
            }
        }
        
        internal static string s1172 {
            get {
                return ResourceManager.GetString("s1172", resourceCulture);
            }
        }
        
        internal static string s1173 {
            get {
                return ResourceManager.GetString("s1173", resourceCulture);
            }
        }
        
        internal static string s1174 {
            get {
                return ResourceManager.GetString("s1174", resourceCulture);
            }
        }
        
        internal static string s1175 {
            get {
                return ResourceManager.GetString("s1175", resourceCulture);
            }
        }
        
        internal static string s1176 {
            get {
                return ResourceManager.GetString("s1176", resourceCulture);
            }
        }
        
        internal static string s1177 {
            get {
                return ResourceManager.GetString("s1177", resourceCulture);
            }
        }
        
        internal static string s1178 {
            get {
                return ResourceManager.GetString("s1178", resourceCulture);
            }
        }
        
        internal static string s1179 {
            get {
                return ResourceManager.GetString("s1179", resourceCulture);
            }
        }
        
        internal static string s1180 {
            get {
                return ResourceManager.GetString("s1180", resourceCulture);
            }
        }
        
        internal static string s1181 {
            get {
                return ResourceManager.GetString("s1181", resourceCulture);
            }
        }
        
        internal static string s1182 {
            get {
                return ResourceManager.GetString("s1182", resourceCulture);
            }
        }
        
        internal static string s1183 {
            get {
                return ResourceManager.GetString("s1183", resourceCulture);
            }
        }
        
        internal static string s1184 {
            get {
                return ResourceManager.GetString("s1184", resourceCulture);
            }
        }
        
        internal static string s1185 {
            get {
                return ResourceManager.GetString("s1185", resourceCulture);
            }
        }
        
        internal static string s1186 {
            get {
                return ResourceManager.GetString("s1186", resourceCulture);
            }
        }
        
        internal static string s1187 {
            get {
                return ResourceManager.GetString("s1187", resourceCulture);
            }
        }
        
        internal static string s1188 {
            get {
                return ResourceManager.GetString("s1188", resourceCulture);
            }
        }
        
        internal static string s1189 {
            get {
                return ResourceManager.GetString("s1189", resourceCulture);
            }
        }
        
        internal static string s1190 {
            get {
                return ResourceManager.GetString("s1190", resourceCulture);
            }
        }
        
        internal static string s1191 {
            get {
                return ResourceManager.GetString("s1191", resourceCulture);
            }
        }
        
        internal static string s1192 {
            get {
                return ResourceManager.GetString("s1192", resourceCulture);
            }
        }
        
        internal static string s1193 {
            get {
                return ResourceManager.GetString("s1193", resourceCulture);
            }
        }
        
        internal static string s1194 {
            get {
                return ResourceManager.GetString("s1194", resourceCulture);
            }
        }
        
        internal static string s1195 {
            get {
                return ResourceManager.GetString("s1195", resourceCulture);
            }
        }
        
        internal static string s1196 {
            get {
                return ResourceManager.GetString("s1196", resourceCulture);
            }
        }
        
        internal static string s1197 {
            get {
                return ResourceManager.GetString("s1197", resourceCulture);
            }
        }
        
        internal static string s1198 {
            get {
                return ResourceManager.GetString("s1198", resourceCulture);
            }
        }
        
        internal static string s1199 {
            get {
                return ResourceManager.GetString("s1199", resourceCulture);
            }
        }
        
        internal static string s1200 {
            get {
                return ResourceManager.GetString("s1200", resourceCulture);
            }
        }
        
        internal static string s1201 {
            get {
                return ResourceManager.GetString("s1201", resourceCulture);
            }
        }
        
        internal static string s1202 {
            get {
                return ResourceManager.GetString("s1202", resourceCulture);
            }
        }
        
        internal static string s1203 {
            get {
                return ResourceManager.GetString("s1203", resourceCulture);
            }
        }
        
        internal static string s1204 {
            get {
                return ResourceManager.GetString("s1204", resourceCulture);
            }
        }
        
        internal static string s1205 {
            get {
                return ResourceManager.GetString("s1205", resourceCulture);
            }
        }
        
        internal static string s1206 {
            get {
                return ResourceManager.GetString("s1206", resourceCulture);
            }
        }
        
        internal static string s1207 {
            get {
                return ResourceManager.GetString("s1207", resourceCulture);
            }
        }
        
        internal static string s1208 {
            get {
                return ResourceManager.GetString("s1208", resourceCulture);
            }
        }
        
        internal static string s1209 {
            get {
                return ResourceManager.GetString("s1209", resourceCulture);
            }
        }
        
        internal static string s1210 {
            get {
                return ResourceManager.GetString("s1210", resourceCulture);
            }
        }
        
        internal static string s1211 {
            get {
                return ResourceManager.GetString("s1211", resourceCulture);
            }
        }
        
        internal static string s1212 {
            get {
                return ResourceManager.GetString("s1212", resourceCulture);
            }
        }
        
        internal static string s1213 {
            get {
                return ResourceManager.GetString("s1213", resourceCulture);
            }
        }
        
        internal static string s1214 {
            get {
                return ResourceManager.GetString("s1214", resourceCulture);
            }
        }
        
        internal static string s1215 {
            get {
                return ResourceManager.GetString("s1215", resourceCulture);
            }
        }
        
        internal static string s1216 {
            get {
                return ResourceManager.GetString("s1216", resourceCulture);
            }
        }
        
        internal static string s1217 {
            get {
                return ResourceManager.GetString("s1217", resourceCulture);
            }
        }
        
        internal static string s1218 {
            get {
                return ResourceManager.GetString("s1218", resourceCulture);
            }
        }
        
        internal static string s1219 {
            get {
                return ResourceManager.GetString("s1219", resourceCulture);
            }
        }
        
        internal static string s1220 {
            get {
                return ResourceManager.GetString("s1220", resourceCulture);
            }
        }
        
        internal static string s1221 {
            get {
                return ResourceManager.GetString("s1221", resourceCulture);
            }
        }
        
        internal static string s1222 {
            get {
                return ResourceManager.GetString("s1222", resourceCulture);
            }
        }
        
        internal static string s1223 {
            get {
                return ResourceManager.GetString("s1223", resourceCulture);
            }
        }
        
        internal static string s1224 {
            get {
                return ResourceManager.GetString("s1224", resourceCulture);
            }
        }
        
        internal static string s1225 {
            get {
                return ResourceManager.GetString("s1225", resourceCulture);
            }
        }
        
        internal static string s1226 {
            get {
                return ResourceManager.GetString("s1226", resourceCulture);
            }
        }
        
        internal static string s1227 {
            get {
                return ResourceManager.GetString("s1227", resourceCulture);
            }
        }
        
        internal static string s1228 {
            get {
                return ResourceManager.GetString("s1228", resourceCulture);
            }
        }
        
        internal static string s1229 {
            get {
                return ResourceManager.GetString("s1229", resourceCulture);
            }
        }
        
        internal static string s1230 {
            get {
                return ResourceManager.GetString("s1230", resourceCulture);
            }
        }
        
        internal static string s1231 {
            get {
                return ResourceManager.GetString("s1231", resourceCulture);
            }
        }
    }
}
