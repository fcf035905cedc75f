/*
 * Holds the interface text for four languages as parallel string arrays, where one index means the
 * same label in every array, so a single position gives that control's text in whichever language
 * is chosen. Each array has 53 entries, numbered 0 to 52. Adding or removing an entry in one array
 * shifts every later index in that array, so all four arrays must change together. The class keeps
 * no state beyond these field initialisers.
 */
namespace WpfApplication1
{
    /// <summary>
    /// The arrays are instance fields, not static, so callers need a lang instance, and each
    /// instance allocates its own copies of all four tables.
    /// </summary>
    public class lang
    {
        /// <summary>
        /// Returns the constant 0 whatever the arrays hold; it counts neither languages nor
        /// entries.
        /// </summary>
        public int getLanCount()
        {
            return 0;
        }
        /// <summary>
        /// Index layout, by position in the initializer: 0 window title; 1–3 menu items; 4–10
        /// settings group labels and the four language names; 11–12 map choices; 13–14 play and
        /// pause; 15–16 next and previous video; 17–22 screenshot, system setting, the two speed
        /// units, OK and cancel; 23–25 stop, rewind, fast forward; 26–28 add, delete and open file;
        /// 29–32 file list column headers; 33–37 speed curve, full screen, about, the about text
        /// and next frame; 38–43 folder and NMEA export dialog; 44–47 export buttons and results;
        /// 48–52 loading frames and the missing-file message.
        /// </summary>
        public string[] english = 
        { 
            //0 Main Titile
            "ARC 2CV0012",

            //1-3 MeunTitle
            "File",
            "Setting",
            "Exit",

            //4-10 Setting
            "Map",
            "Unit",
            "Language",
            "Chinese",
            "English",
            "Japanese",
            "Vietnamese",

            //11-12
            "Baidu map",
            "Google Map",
            //13-close video
            "Play",
            "Pause",
            //15 - 16 system command
            "Play the next video",
            "Play the last video",

            //17-22
            "Screenshots",
            "System Setting",
            "KM/H",
            "MPH",
            "Ok",
            "Cancel",
            //23-25 Media Player
            "Stop",
            "Back forward",
            "Fast forward",


            //26
            "Add File",
            "Delete File",
            "Open File",
            
            //29 - 32 FileList
            "File Name", "Date", "Size", "Acceleration",
            //33 - 37
            "Speed curve", "Full Screen","About", "It is a video player synchronizing with GPS data.",
            //37-
            "Next Frame",


            //38-43 Open Folder
            "Open Folder",
            "Nmea data output",
            "Storage folder",
            "browse",
            "Folder path cannot be empty",
            "Message",


            //44
            "Export",
            "Cancle",
            "No video files can be found for export",
            "The data export is completed!",

            //48-52 video loading
            "                                                                                 Loading.     ",
            "                                                                                 Loading..    ",
            "                                                                                 Loading...   ",
            "                                                                                Loading...... ",
            "Video File is not exist!"

        };

        /// <summary>
        /// Uses the same 53 positions as english. Entries 48–51 keep the English word Loading, so
        /// of the loading group only 52 is translated.
        /// </summary>
        public string[] chinese =
        { 
            //0 Main Titile
            "ARC 2CV0012",

            //1-3 MeunTitle
            "文件",
            "设置",
            "退出",
             
            //4-10 Setting
            "地图",
            "单位",
            "语言",
            "中文",
            "英文",
            "日文",
            "越文",

            //11-12
            "百度地图",
            "谷歌地图",

            "点击播放视频",//13-close video
            "点击暂停视频",
            
            //15 - 16 system command
            "播放下一个视频",
            "播放上一个视频",

            //17-22
            "截屏",
            "系统设置",
            "公里/时",
            "英里/时",
            "确定",
            "取消",
            //23-25 Media Player
            "停止",
            "快退",
            "快进",

            //26
            "添加文件",
            "删除文件",
            "打开文件",
            
            //29 - 32 FileList
            "文件名", "日期", "大小", "加速度曲线",

            //33 - 37
            "速度曲线", "全屏", "关于","这是一款可支持GPS轨迹和视频同步的播放器，如有问题，请联系当地设备服务提供商！",
            //37-
            "下一帧",


            //38-43 Open Folder
            "打开文件夹",
            "Nmea数据导出",
            "请选择文件夹",
            "浏览",
            "文件夹路径不能为空",
            "提示",

            //44
            "导出",
            "返回",
            "没有找到可用于导出的视频文件",
            "Nmea 数据导出完成！",

            //48-52 video loading
            "                                                                                 Loading.     ",
            "                                                                                 Loading..    ",
            "                                                                                 Loading...   ",
            "                                                                                Loading...... ",
            "视频文件不存在！"

        };
        /// <summary>
        /// Several entries share one source line here, but an index still comes only from the order
        /// of entries in the initializer, not from the line layout. For example, 6 to 10 sit on one
        /// line and still take five consecutive indexes, and 36 and 37 share a line. Entries 19–20
        /// keep the KM/H and MPH text unchanged.
        /// </summary>
        public string[] jplish =
        { 
            //0 Main Titile
            "ARC 2CV0012",

            //1-3 MeunTitle
            "ファイル", "設定",  "終了",

            //4-10 Setting
            "地図",
			"単位",
            "言語",     "中文", "ENGLISH", "日本語", "越文",

            //11-12
           "Baiduの地図",
			"Googleの地図",

            "再生",  "停止",//13-close video
            
            //15 - 16 system command
            "再生 次", "再生 前",

            //17-22
            "スクリーンショット", "システム設定",
            "KM/H", "MPH", "OK", "キャンセル",
            //23-25 Media Player
            "ストップ", "逆送り", "早送り",

            //26
            "ファイルの追加",
            "クリア",
            "ファイルを開く",
            
            //29 - 32 FileList
            "ファイル名", "日付", "サイズ", "加速度",

            //33 - 37
            "速度", "フル画面", "について",
            "これは1項の走行記録GPS計の軌跡プレーヤーである", "次",

            //38-43 Open Folder
            "フォルダを開く",
            "Nmea データ出力",
            "保存フォルダ",
            "ブラウズ",
             "フォルダパスが空いていません",
             "タイトル ",

            "エクスポート",
            "キャンセル",
            "エクスポートするためのビデオファイルを見つけることができません",
            "NMEA出力完了!",

            //48-52 video loading
            "                                                                                 ビデオロード.",
            "                                                                                 ビデオロード..",
            "                                                                                 ビデオロード...",
            "                                                                                 ビデオロード......",
            "ビデオファイルは存在しません"

        };
        /// <summary>
        /// Also 53 entries, so any index valid for english is valid here. Entries 48–51 are four
        /// identical strings, so the loading frames here differ in neither text nor dot count.
        /// </summary>
        public string[] valish =
        { 
            //0 Main Titile
            "ARC 2CV0012",

            //1-3 MeunTitle
            "Duyệt",
            "Cài đặt",
            "Thoát",

            //4-10 Setting
            "bản đồ",
            "đơn vị",
            "ngôn ngữ",
            "Trung Quốc",
            "Anh",
            "Nhật Bản",
            "tiếng việt",

            //11-12
            "Baidu Map",
            "Google Map",

            "Nhấn vào đây để chơi video",//13-close video
            "Nhấp để tạm dừng video",
            
            //15 - 16 system command
            "Phát video tiếp theo",
            "Chơi trên một video",
            
            //17-22
            "Ảnh chụp màn hình",
            "Cài đặt hệ thống",
            "Km/h",
            "Mil/h",
            "xác định",
            "bị hủy bỏ",
            
            //23-25 Media Player
            "dừng lại",
            "Rewind",
            "nhanh chóng chuyển tiếp",

            //26
            "Add file",
            "delete Files",
            "mở",
            "Tên tệp",
            //30 - 32 FileList
            "ngày",
            "K.cỡ",
            "Gia tốc",
            "Biểu đồ tốc độ",
            "Full Screen",
            "Thông tin",
            "Phần mềm phát video với thông tin bản đồ, mọi thắc mắc vui lòng liên hệ nhà sản xuất",
            "Next Frame",

            //38-43 Open Folder
            "Mở thư mục",
            "Dữ liệu xuất Neam",
            "Thư mục đã chọn",
            "Duyệt",
            "Đường dẫn thư mục không rỗng",
            "Gợi ý.",

            //44
            "Xuất khẩu",
            "Hủy bỏ",
            "Không tìm thấy tập tin video có thể được dùng để xuất khẩu.",
            "Dữ liệu hoàn thành xuất NMEA!",
            
            //48-52 video loading
            "                                                                                 Đang tải dữ liệu video......",
            "                                                                                 Đang tải dữ liệu video......",
            "                                                                                 Đang tải dữ liệu video......",
            "                                                                                 Đang tải dữ liệu video......",
            "Tập tin ảnh không tồn tại"

        };
    }
}
