/*
 * Turns a text key and an AppLanguage into display text by looking the key up in nested static
 * dictionaries, first by language code and then by text key. T is the only lookup path. It tries
 * the language's own table, then a table named by FallbackMap, then the first table whose code
 * shares the first two characters, then the en-US table, and finally returns the key unchanged.
 * FallbackMap and Dict are built once by static initializers, and the shown code only reads them
 * after that, so every call sees the same tables. Because the last stage returns the key itself, a
 * missing translation shows up as the raw key text rather than as an exception.
 */
namespace BridaVel;

/// <summary>
/// Localization dictionaries for the supported languages.
/// Falls back to English if a key is missing.
/// </summary>
public static class Loc
{
    // Language fallback mapping: regional/dialect language codes → supported code
    public static readonly Dictionary<string, string> FallbackMap = new()
    {
        // Chinese dialects → zh-CN
        { "yue-HK", "zh-CN" }, { "wuu-CN", "zh-CN" }, { "nan-TW", "zh-CN" }, { "hak-CN", "zh-CN" }, { "cjy-CN", "zh-CN" },
        { "hsn-CN", "zh-CN" }, { "gan-CN", "zh-CN" },
        
        // Arabic dialects → ar-SA
        { "arz-EG", "ar-SA" }, { "apc-LB", "ar-SA" }, { "apd-SD", "ar-SA" }, { "arq-DZ", "ar-SA" }, { "ary-MA", "ar-SA" },
        { "aec-EG", "ar-SA" }, { "acm-IQ", "ar-SA" }, { "acw-SA", "ar-SA" }, { "ajp-JO", "ar-SA" }, { "aeb-TN", "ar-SA" },
        { "ayn-YE", "ar-SA" },
        
        // Other dialects → parent languages  
        { "pnb-PK", "ur-PK" }, { "kmr-TR", "tr-TR" }, { "bar-DE", "de-DE" }, { "azb-IR", "fa-IR" },
        { "dcc-IN", "ur-PK" }, { "wes-CM", "en-US" }, { "pcm-NG", "en-US" }
    };

    /// <summary>
    /// Each stage returns only when both the table and the key are present, so a table that exists
    /// but lacks the key drops through to the next stage instead of failing. For example, a code of
    /// yue-HK asking for ph_yes has no yue-HK table, FallbackMap gives zh-CN, and that table holds
    /// ph_yes, so 是的 is returned. For a code that is already in Dict but whose table lacks the key,
    /// stage 3 finds that same table again by its prefix and adds nothing, so the English text or
    /// the raw key follows.
    /// </summary>
    public static string T(string key, AppLanguage lang)
    {
        // Every later lookup uses this string as a key in Dict and FallbackMap, whose default
        // string comparers are ordinal and case-sensitive. A code such as en-us therefore misses
        // stages 1 and 2, but it still reaches en-US through the two-character prefix in stage 3.
        // The prefix step also requires the code to be at least two characters long, because
        // Substring(0, 2) throws ArgumentOutOfRangeException on a shorter string.
        string code = lang.GetCode();
        
        // 1. Try exact match
        if (Dict.ContainsKey(code) && Dict[code].ContainsKey(key))
            return Dict[code][key];

        // 2. Try fallback mapping
        if (FallbackMap.ContainsKey(code) && Dict.ContainsKey(FallbackMap[code]) && Dict[FallbackMap[code]].ContainsKey(key))
            return Dict[FallbackMap[code]][key];

        // 3. Try base language code match (e.g. ru-KZ → ru-RU, en-UK → en-US)
        string baseCode = code.Substring(0, 2);
        // Takes the first table key, in the dictionary's enumeration order, that begins with the
        // two-character prefix. String.StartsWith(string) compares using the current culture by
        // default. In the shown table every code has distinct first two letters, so at most one
        // key can match; for example, a code of nl-BE gives nl and lands on nl-NL. For the
        // three-letter dialect codes in FallbackMap, the prefix is the first two of the three
        // letters, so yue-HK gives yu, which matches no key here. Such codes are therefore served
        // by stage 2 or else by English.
        var matched = Dict.Keys.FirstOrDefault(k => k.StartsWith(baseCode));
        // matched is null when no table code shares the prefix. The key check is still needed
        // because the matched table may lack the key. In that case no other table with the same
        // prefix is tried, and the search goes straight to the English stage.
        if (matched != null && Dict[matched].ContainsKey(key))
            return Dict[matched][key];

        // 4. Absolute fallback to English
        return Dict["en-US"].ContainsKey(key) ? Dict["en-US"][key] : key;
    }

    /// <summary>
    /// The outer key is a language code, either the one returned by GetCode or one named in
    /// FallbackMap. The inner key is the text key passed to T, and the value is the display string.
    /// Stage 4 of T reads Dict["en-US"] without checking, so that entry must stay, or any call
    /// reaching stage 4 throws KeyNotFoundException. The collection initializer calls Add for each
    /// pair, so a repeated language code, or a repeated text key within one table, throws while Loc
    /// is being initialized, and the first use of the class fails with TypeInitializationException.
    /// The order of the outer entries matters only to the prefix search in T.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> Dict = new()
    {
        {
            "en-US", new()
            {
                { "tab_main", "Dashboard" }, { "tab_comm", "Communicator" }, { "tab_sos", "SOS" }, { "tab_settings", "Settings" },
                { "theme_sys", "System" }, { "theme_dark", "Dark" }, { "theme_light", "Light" },
                { "cat_basic", "Basic" }, { "cat_health", "Health" }, { "cat_needs", "Needs" }, { "cat_answers", "Answers" },
                { "ph_hello", "Hello" }, { "ph_please", "Please" }, { "ph_thanks", "Thank you" }, { "ph_tired", "I am tired" },
                { "ph_headache", "I have a headache" }, { "ph_rest", "I need rest" }, { "ph_drink", "I want to drink" },
                { "ph_eat", "I want to eat" }, { "ph_out", "I need to go out" }, { "ph_yes", "Yes" }, { "ph_no", "No" }, { "ph_dontknow", "I don't know" },
                { "sos_1", "I need help urgently!" }, { "sos_2", "I feel bad, call a doctor." }, { "sos_3", "I am in severe pain." }, { "sos_4", "Call my family." },
                { "ui_greeting_morning", "Good morning" }, { "ui_greeting_afternoon", "Good afternoon" }, { "ui_greeting_evening", "Good evening" }, { "ui_greeting_night", "Good night" },
                { "ui_how_feeling", "How are you feeling today?" }, { "mood_great", "Great" }, { "mood_okay", "Okay" }, { "mood_tired", "Tired" }, { "mood_pain", "Pain" },
                { "ui_quick_actions", "Quick Actions" }, { "ui_action_comm_title", "Open Communicator" }, { "ui_action_comm_sub", "Type text and use cards" },
                { "ui_action_sos_title", "Emergency" }, { "ui_action_sos_sub", "Urgent help and SOS" },
                { "ui_type_here", "Type your phrase here..." }, { "ui_speak", "Speak" }, { "ui_emergency_msg", "Emergency Messages" },
                { "ui_appearance_lang", "Appearance & Language" }, { "ui_app_lang", "App Language" }, { "ui_theme", "Theme" },
                { "ui_voice_tts", "Voice & TTS" }, { "ui_speech_rate", "Speech Rate" }, { "ui_voice_pitch", "Voice Pitch" },
                { "ui_haptics", "Haptic Feedback" }, { "ui_test_voice", "Test Voice" }, { "ui_test_phrase", "Hello! This is a voice test." },
                { "ui_phrase_mgmt", "Phrase Management" }, { "ui_no_phrases", "You haven't added any custom phrases yet." },
                { "ui_pro_sub", "Obriro PRO Subscription" }, { "ui_pro_active", "ACTIVE" }, { "ui_pro_desc", "PRO version removes limits." },
                { "ui_learn_more", "Learn more" },
                { "ui_create_phrase", "Create Phrase" }, { "ui_category", "Category:" }, { "ui_icon", "Icon:" }, { "ui_cancel", "Cancel" }, { "ui_save", "Save" },
                { "ui_unlimited", "Unlimited" }, { "ui_phrases_left", "phrases left" },
                { "ui_menu", "Menu" }
            }
        },
        {
            "ru-RU", new()
            {
                { "tab_main", "Главная" }, { "tab_comm", "Общение" }, { "tab_sos", "Экстренная связь" }, { "tab_settings", "Настройки" },
                { "theme_sys", "Системная" }, { "theme_dark", "Тёмная" }, { "theme_light", "Светлая" },
                { "cat_basic", "Базовые" }, { "cat_health", "Самочувствие" }, { "cat_needs", "Потребности" }, { "cat_answers", "Ответы" },
                { "ph_hello", "Здравствуйте" }, { "ph_please", "Пожалуйста" }, { "ph_thanks", "Спасибо" }, { "ph_tired", "Я устал(а)" },
                { "ph_headache", "У меня болит голова" }, { "ph_rest", "Мне нужен отдых" }, { "ph_drink", "Я хочу пить" },
                { "ph_eat", "Я хочу есть" }, { "ph_out", "Мне нужно выйти" }, { "ph_yes", "Да, согласен(на)" }, { "ph_no", "Нет, я не хочу" }, { "ph_dontknow", "Я не знаю" },
                { "sos_1", "Мне срочно нужна помощь!" }, { "sos_2", "Мне плохо, вызовите врача." }, { "sos_3", "У меня сильная боль." }, { "sos_4", "Позвоните моим родным." },
                { "ui_greeting_morning", "Доброе утро" }, { "ui_greeting_afternoon", "Добрый день" }, { "ui_greeting_evening", "Добрый вечер" }, { "ui_greeting_night", "Доброй ночи" },
                { "ui_how_feeling", "Как вы себя чувствуете сегодня?" }, { "mood_great", "Отлично" }, { "mood_okay", "Нормально" }, { "mood_tired", "Устал(а)" }, { "mood_pain", "Болит" },
                { "ui_quick_actions", "Быстрые действия" }, { "ui_action_comm_title", "Открыть Коммуникатор" }, { "ui_action_comm_sub", "Печать текста и карточки" },
                { "ui_action_sos_title", "Экстренная связь" }, { "ui_action_sos_sub", "Срочная помощь и SOS" },
                { "ui_type_here", "Напечатайте фразу здесь..." }, { "ui_speak", "Озвучить" }, { "ui_emergency_msg", "Экстренные сообщения" },
                { "ui_appearance_lang", "Внешний вид и язык" }, { "ui_app_lang", "Язык интерфейса" }, { "ui_theme", "Тема оформления" },
                { "ui_voice_tts", "Озвучка (TTS)" }, { "ui_speech_rate", "Скорость речи" }, { "ui_voice_pitch", "Высота голоса" },
                { "ui_haptics", "Вибрация" }, { "ui_test_voice", "Проверить голос" }, { "ui_test_phrase", "Привет! Это проверка голоса." },
                { "ui_phrase_mgmt", "Управление фразами" }, { "ui_no_phrases", "Вы еще не добавили ни одной личной фразы." },
                { "ui_pro_sub", "Подписка Obriro PRO" }, { "ui_pro_active", "АКТИВНА" }, { "ui_pro_desc", "PRO версия снимает лимиты на озвучивание текста." },
                { "ui_learn_more", "Узнать больше о PRO" },
                { "ui_create_phrase", "Создать новую фразу" }, { "ui_category", "Категория:" }, { "ui_icon", "Эмодзи:" }, { "ui_cancel", "Отмена" }, { "ui_save", "Сохранить" },
                { "ui_unlimited", "Безлимитно" }, { "ui_phrases_left", "фраз осталось" },
                { "ui_menu", "Меню" }
            }
        },
        {
            "es-ES", new()
            {
                { "tab_main", "Inicio" }, { "tab_comm", "Comunicador" }, { "tab_sos", "SOS" }, { "tab_settings", "Ajustes" },
                { "theme_sys", "Sistema" }, { "theme_dark", "Oscuro" }, { "theme_light", "Claro" },
                { "cat_basic", "Básico" }, { "cat_health", "Salud" }, { "cat_needs", "Necesidades" }, { "cat_answers", "Respuestas" },
                { "ph_hello", "Hola" }, { "ph_please", "Por favor" }, { "ph_thanks", "Gracias" }, { "ph_tired", "Estoy cansado(a)" },
                { "ph_headache", "Me duele la cabeza" }, { "ph_rest", "Necesito descansar" }, { "ph_drink", "Quiero beber" },
                { "ph_eat", "Quiero comer" }, { "ph_out", "Necesito salir" }, { "ph_yes", "Sí" }, { "ph_no", "No" }, { "ph_dontknow", "No lo sé" },
                { "sos_1", "¡Ayuda urgente!" }, { "sos_2", "Llame a un médico." }, { "sos_3", "Tengo mucho dolor." }, { "sos_4", "Llame a mi familia." },
                { "ui_greeting_morning", "Buenos días" }, { "ui_greeting_afternoon", "Buenas tardes" }, { "ui_greeting_evening", "Buenas noches" }, { "ui_greeting_night", "Buenas noches" },
                { "ui_how_feeling", "¿Cómo te sientes?" }, { "mood_great", "Genial" }, { "mood_okay", "Bien" }, { "mood_tired", "Cansado" }, { "mood_pain", "Dolor" },
                { "ui_quick_actions", "Acciones Rápidas" }, { "ui_action_comm_title", "Comunicador" }, { "ui_action_comm_sub", "Escribe texto" },
                { "ui_action_sos_title", "Emergencia" }, { "ui_action_sos_sub", "Ayuda urgente" },
                { "ui_type_here", "Escribe tu frase..." }, { "ui_speak", "Hablar" }, { "ui_emergency_msg", "Mensajes de Emergencia" },
                { "ui_appearance_lang", "Apariencia y Lenguaje" }, { "ui_app_lang", "Idioma" }, { "ui_theme", "Tema" },
                { "ui_voice_tts", "Voz y TTS" }, { "ui_speech_rate", "Velocidad" }, { "ui_voice_pitch", "Tono" },
                { "ui_haptics", "Vibración" }, { "ui_test_voice", "Probar voz" }, { "ui_test_phrase", "¡Hola! Esto es una prueba." },
                { "ui_phrase_mgmt", "Gestión de Frases" }, { "ui_no_phrases", "Aún no has añadido frases." },
                { "ui_pro_sub", "Suscripción PRO" }, { "ui_pro_active", "ACTIVO" }, { "ui_pro_desc", "La versión PRO elimina límites." },
                { "ui_learn_more", "Saber más" },
                { "ui_create_phrase", "Crear Frase" }, { "ui_category", "Categoría:" }, { "ui_icon", "Icono:" }, { "ui_cancel", "Cancelar" }, { "ui_save", "Guardar" },
                { "ui_unlimited", "Ilimitado" }, { "ui_phrases_left", "frases restantes" },
                { "ui_menu", "Menú" }
            }
        },
        {
            "zh-CN", new()
            {
                { "tab_main", "首页" }, { "tab_comm", "沟通器" }, { "tab_sos", "紧急" }, { "tab_settings", "设置" },
                { "theme_sys", "系统" }, { "theme_dark", "深色" }, { "theme_light", "浅色" },
                { "cat_basic", "基础" }, { "cat_health", "健康" }, { "cat_needs", "需求" }, { "cat_answers", "回答" },
                { "ph_hello", "你好" }, { "ph_please", "请" }, { "ph_thanks", "谢谢" }, { "ph_tired", "我累了" },
                { "ph_headache", "我头痛" }, { "ph_rest", "需要休息" }, { "ph_drink", "想喝水" },
                { "ph_eat", "想吃饭" }, { "ph_out", "需要出去" }, { "ph_yes", "是的" }, { "ph_no", "不" }, { "ph_dontknow", "不知道" },
                { "sos_1", "急需帮助！" }, { "sos_2", "叫医生。" }, { "sos_3", "非常痛。" }, { "sos_4", "打电话给家人。" },
                { "ui_greeting_morning", "早上好" }, { "ui_greeting_afternoon", "下午好" }, { "ui_greeting_evening", "晚上好" }, { "ui_greeting_night", "晚安" },
                { "ui_how_feeling", "今天感觉如何？" }, { "mood_great", "很好" }, { "mood_okay", "还可以" }, { "mood_tired", "累" }, { "mood_pain", "痛" },
                { "ui_quick_actions", "快速操作" }, { "ui_action_comm_title", "沟通器" }, { "ui_action_comm_sub", "输入文本" },
                { "ui_action_sos_title", "紧急" }, { "ui_action_sos_sub", "紧急帮助" },
                { "ui_type_here", "输入短语..." }, { "ui_speak", "朗读" }, { "ui_emergency_msg", "紧急信息" },
                { "ui_appearance_lang", "外观和语言" }, { "ui_app_lang", "应用语言" }, { "ui_theme", "主题" },
                { "ui_voice_tts", "语音设置" }, { "ui_speech_rate", "语速" }, { "ui_voice_pitch", "音调" },
                { "ui_haptics", "触觉反馈" }, { "ui_test_voice", "测试声音" }, { "ui_test_phrase", "你好！这是语音测试。" },
                { "ui_phrase_mgmt", "短语管理" }, { "ui_no_phrases", "没有自定义短语。" },
                { "ui_pro_sub", "PRO 订阅" }, { "ui_pro_active", "激活" }, { "ui_pro_desc", "解除限制。" },
                { "ui_learn_more", "了解更多" },
                { "ui_create_phrase", "创建短语" }, { "ui_category", "类别：" }, { "ui_icon", "图标：" }, { "ui_cancel", "取消" }, { "ui_save", "保存" },
                { "ui_unlimited", "无限制" }, { "ui_phrases_left", "剩余" },
                { "ui_menu", "菜单" }
            }
        },
        {
            "id-ID", new()
            {
                { "tab_main", "Beranda" }, { "tab_comm", "Komunikator" }, { "tab_sos", "Darurat" }, { "tab_settings", "Pengaturan" },
                { "theme_sys", "Sistem" }, { "theme_dark", "Gelap" }, { "theme_light", "Terang" },
                { "cat_basic", "Dasar" }, { "cat_health", "Kesehatan" }, { "cat_needs", "Kebutuhan" }, { "cat_answers", "Jawaban" },
                { "ph_hello", "Halo" }, { "ph_please", "Tolong" }, { "ph_thanks", "Terima kasih" }, { "ph_tired", "Saya lelah" },
                { "ph_headache", "Sakit kepala" }, { "ph_rest", "Butuh istirahat" }, { "ph_drink", "Ingin minum" },
                { "ph_eat", "Ingin makan" }, { "ph_out", "Harus keluar" }, { "ph_yes", "Ya" }, { "ph_no", "Tidak" }, { "ph_dontknow", "Tidak tahu" },
                { "sos_1", "Bantuan!" }, { "sos_2", "Panggil dokter." }, { "sos_3", "Sangat sakit." }, { "sos_4", "Telepon keluarga." },
                { "ui_greeting_morning", "Selamat pagi" }, { "ui_greeting_afternoon", "Selamat siang" }, { "ui_greeting_evening", "Selamat sore" }, { "ui_greeting_night", "Selamat malam" },
                { "ui_how_feeling", "Bagaimana perasaanmu?" }, { "mood_great", "Bagus" }, { "mood_okay", "Baik" }, { "mood_tired", "Lelah" }, { "mood_pain", "Sakit" },
                { "ui_quick_actions", "Tindakan" }, { "ui_action_comm_title", "Komunikator" }, { "ui_action_comm_sub", "Ketik teks" },
                { "ui_action_sos_title", "Darurat" }, { "ui_action_sos_sub", "Bantuan" },
                { "ui_type_here", "Ketik di sini..." }, { "ui_speak", "Bicara" }, { "ui_emergency_msg", "Pesan Darurat" },
                { "ui_appearance_lang", "Tampilan & Bahasa" }, { "ui_app_lang", "Bahasa" }, { "ui_theme", "Tema" },
                { "ui_voice_tts", "Suara & TTS" }, { "ui_speech_rate", "Kecepatan" }, { "ui_voice_pitch", "Nada" },
                { "ui_haptics", "Getaran" }, { "ui_test_voice", "Tes Suara" }, { "ui_test_phrase", "Halo! Ini adalah tes." },
                { "ui_phrase_mgmt", "Frasa" }, { "ui_no_phrases", "Belum ada frasa." },
                { "ui_pro_sub", "Langganan PRO" }, { "ui_pro_active", "AKTIF" }, { "ui_pro_desc", "Hapus batas." },
                { "ui_learn_more", "Pelajari" },
                { "ui_create_phrase", "Buat Frasa" }, { "ui_category", "Kategori:" }, { "ui_icon", "Ikon:" }, { "ui_cancel", "Batal" }, { "ui_save", "Simpan" },
                { "ui_unlimited", "Tak Terbatas" }, { "ui_phrases_left", "tersisa" },
                { "ui_menu", "Menu" }
            }
        },
        {
            "tr-TR", new()
            {
                { "tab_main", "Ana Ekran" }, { "tab_comm", "İletişim" }, { "tab_sos", "Acil" }, { "tab_settings", "Ayarlar" },
                { "theme_sys", "Sistem" }, { "theme_dark", "Koyu" }, { "theme_light", "Açık" },
                { "cat_basic", "Temel" }, { "cat_health", "Sağlık" }, { "cat_needs", "İhtiyaç" }, { "cat_answers", "Cevaplar" },
                { "ph_hello", "Merhaba" }, { "ph_please", "Lütfen" }, { "ph_thanks", "Teşekkürler" }, { "ph_tired", "Yorgunum" },
                { "ph_headache", "Başım ağrıyor" }, { "ph_rest", "Dinlenmem gerek" }, { "ph_drink", "İçmek istiyorum" },
                { "ph_eat", "Yemek istiyorum" }, { "ph_out", "Çıkmam gerek" }, { "ph_yes", "Evet" }, { "ph_no", "Hayır" }, { "ph_dontknow", "Bilmiyorum" },
                { "sos_1", "Acil yardım!" }, { "sos_2", "Doktor çağırın." }, { "sos_3", "Çok ağrım var." }, { "sos_4", "Ailemi arayın." },
                { "ui_greeting_morning", "Günaydın" }, { "ui_greeting_afternoon", "İyi günler" }, { "ui_greeting_evening", "İyi akşamlar" }, { "ui_greeting_night", "İyi geceler" },
                { "ui_how_feeling", "Nasıl hissediyorsun?" }, { "mood_great", "Harika" }, { "mood_okay", "İyi" }, { "mood_tired", "Yorgun" }, { "mood_pain", "Ağrılı" },
                { "ui_quick_actions", "Hızlı İşlemler" }, { "ui_action_comm_title", "İletişimi Aç" }, { "ui_action_comm_sub", "Metin yazın" },
                { "ui_action_sos_title", "Acil Durum" }, { "ui_action_sos_sub", "Acil yardım" },
                { "ui_type_here", "Buraya yazın..." }, { "ui_speak", "Konuş" }, { "ui_emergency_msg", "Acil Mesajlar" },
                { "ui_appearance_lang", "Görünüm ve Dil" }, { "ui_app_lang", "Dil" }, { "ui_theme", "Tema" },
                { "ui_voice_tts", "Ses & TTS" }, { "ui_speech_rate", "Hız" }, { "ui_voice_pitch", "Ton" },
                { "ui_haptics", "Titreşim" }, { "ui_test_voice", "Sesi Test Et" }, { "ui_test_phrase", "Merhaba! Bu bir testtir." },
                { "ui_phrase_mgmt", "İfade Yönetimi" }, { "ui_no_phrases", "Henüz ifade yok." },
                { "ui_pro_sub", "PRO Abonelik" }, { "ui_pro_active", "AKTİF" }, { "ui_pro_desc", "PRO sürüm sınırları kaldırır." },
                { "ui_learn_more", "Daha fazla" },
                { "ui_create_phrase", "Yeni İfade" }, { "ui_category", "Kategori:" }, { "ui_icon", "Simge:" }, { "ui_cancel", "İptal" }, { "ui_save", "Kaydet" },
                { "ui_unlimited", "Sınırsız" }, { "ui_phrases_left", "kaldı" },
                { "ui_menu", "Menü" }
            }
        },
        {
            "pl-PL", new()
            {
                { "tab_main", "Pulpit" }, { "tab_comm", "Komunikator" }, { "tab_sos", "SOS" }, { "tab_settings", "Ustawienia" },
                { "theme_sys", "System" }, { "theme_dark", "Ciemny" }, { "theme_light", "Jasny" },
                { "cat_basic", "Podstawowe" }, { "cat_health", "Zdrowie" }, { "cat_needs", "Potrzeby" }, { "cat_answers", "Odpowiedzi" },
                { "ph_hello", "Cześć" }, { "ph_please", "Proszę" }, { "ph_thanks", "Dziękuję" }, { "ph_tired", "Jestem zmęczony" },
                { "ph_headache", "Boli mnie głowa" }, { "ph_rest", "Odpoczynek" }, { "ph_drink", "Chcę pić" },
                { "ph_eat", "Chcę jeść" }, { "ph_out", "Muszę wyjść" }, { "ph_yes", "Tak" }, { "ph_no", "Nie" }, { "ph_dontknow", "Nie wiem" },
                { "sos_1", "Pomocy!" }, { "sos_2", "Wezwij lekarza." }, { "sos_3", "Bardzo boli." }, { "sos_4", "Zadzwoń do rodziny." },
                { "ui_greeting_morning", "Dzień dobry" }, { "ui_greeting_afternoon", "Dzień dobry" }, { "ui_greeting_evening", "Dobry wieczór" }, { "ui_greeting_night", "Dobranoc" },
                { "ui_how_feeling", "Jak się czujesz?" }, { "mood_great", "Świetnie" }, { "mood_okay", "Dobrze" }, { "mood_tired", "Zmęczony" }, { "mood_pain", "Ból" },
                { "ui_quick_actions", "Akcje" }, { "ui_action_comm_title", "Komunikator" }, { "ui_action_comm_sub", "Wpisz tekst" },
                { "ui_action_sos_title", "Alarm" }, { "ui_action_sos_sub", "Szybka pomoc" },
                { "ui_type_here", "Wpisz tutaj..." }, { "ui_speak", "Powiedz" }, { "ui_emergency_msg", "Wiadomości alarmowe" },
                { "ui_appearance_lang", "Wygląd i język" }, { "ui_app_lang", "Język" }, { "ui_theme", "Motyw" },
                { "ui_voice_tts", "Głos i TTS" }, { "ui_speech_rate", "Szybkość" }, { "ui_voice_pitch", "Ton" },
                { "ui_haptics", "Wibracje" }, { "ui_test_voice", "Testuj głos" }, { "ui_test_phrase", "Cześć! To test głosu." },
                { "ui_phrase_mgmt", "Zarządzanie" }, { "ui_no_phrases", "Brak fraz." },
                { "ui_pro_sub", "Subskrypcja PRO" }, { "ui_pro_active", "AKTYWNA" }, { "ui_pro_desc", "Usuwa limity." },
                { "ui_learn_more", "Więcej" },
                { "ui_create_phrase", "Nowa fraza" }, { "ui_category", "Kategoria:" }, { "ui_icon", "Ikona:" }, { "ui_cancel", "Anuluj" }, { "ui_save", "Zapisz" },
                { "ui_unlimited", "Bez limitu" }, { "ui_phrases_left", "pozostało" },
                { "ui_menu", "Menu" }
            }
        },
        {
            "uk-UA", new()
            {
                { "tab_main", "Головна" }, { "tab_comm", "Комунікатор" }, { "tab_sos", "SOS" }, { "tab_settings", "Налаштування" },
                { "theme_sys", "Системна" }, { "theme_dark", "Темна" }, { "theme_light", "Світла" },
                { "cat_basic", "Базові" }, { "cat_health", "Здоров'я" }, { "cat_needs", "Потреби" }, { "cat_answers", "Відповіді" },
                { "ph_hello", "Привіт" }, { "ph_please", "Будь ласка" }, { "ph_thanks", "Дякую" }, { "ph_tired", "Втомився" },
                { "ph_headache", "Болить голова" }, { "ph_rest", "Відпочинок" }, { "ph_drink", "Пити" },
                { "ph_eat", "Їсти" }, { "ph_out", "Треба вийти" }, { "ph_yes", "Так" }, { "ph_no", "Ні" }, { "ph_dontknow", "Не знаю" },
                { "sos_1", "Допомога!" }, { "sos_2", "Лікар." }, { "sos_3", "Біль." }, { "sos_4", "Рідні." },
                { "ui_greeting_morning", "Доброго ранку" }, { "ui_greeting_afternoon", "Доброго дня" }, { "ui_greeting_evening", "Доброго вечора" }, { "ui_greeting_night", "Добраніч" },
                { "ui_how_feeling", "Як почуваєтесь?" }, { "mood_great", "Чудово" }, { "mood_okay", "Нормально" }, { "mood_tired", "Втома" }, { "mood_pain", "Біль" },
                { "ui_quick_actions", "Дії" }, { "ui_action_comm_title", "Комунікатор" }, { "ui_action_comm_sub", "Друк тексту" },
                { "ui_action_sos_title", "Екстрена допомога" }, { "ui_action_sos_sub", "SOS" },
                { "ui_type_here", "Надрукуйте..." }, { "ui_speak", "Озвучити" }, { "ui_emergency_msg", "Екстрені повідомлення" },
                { "ui_appearance_lang", "Вигляд і мова" }, { "ui_app_lang", "Мова" }, { "ui_theme", "Тема" },
                { "ui_voice_tts", "Озвучка" }, { "ui_speech_rate", "Швидкість" }, { "ui_voice_pitch", "Висота" },
                { "ui_haptics", "Вібрація" }, { "ui_test_voice", "Тест голосу" }, { "ui_test_phrase", "Привіт! Це тест." },
                { "ui_phrase_mgmt", "Керування" }, { "ui_no_phrases", "Немає фраз." },
                { "ui_pro_sub", "Підписка PRO" }, { "ui_pro_active", "АКТИВНА" }, { "ui_pro_desc", "Знімає ліміти." },
                { "ui_learn_more", "Дізнатись" },
                { "ui_create_phrase", "Створити" }, { "ui_category", "Категорія:" }, { "ui_icon", "Іконка:" }, { "ui_cancel", "Скасувати" }, { "ui_save", "Зберегти" },
                { "ui_unlimited", "Безліміт" }, { "ui_phrases_left", "залишилось" },
                { "ui_menu", "Меню" }
            }
        },
        {
            "vi-VN", new()
            {
                { "tab_main", "Trang chủ" }, { "tab_comm", "Giao tiếp" }, { "tab_sos", "SOS" }, { "tab_settings", "Cài đặt" },
                { "theme_sys", "Hệ thống" }, { "theme_dark", "Tối" }, { "theme_light", "Sáng" },
                { "cat_basic", "Cơ bản" }, { "cat_health", "Sức khỏe" }, { "cat_needs", "Nhu cầu" }, { "cat_answers", "Trả lời" },
                { "ph_hello", "Xin chào" }, { "ph_please", "Làm ơn" }, { "ph_thanks", "Cảm ơn" }, { "ph_tired", "Tôi mệt" },
                { "ph_headache", "Tôi đau đầu" }, { "ph_rest", "Nghỉ ngơi" }, { "ph_drink", "Uống" },
                { "ph_eat", "Ăn" }, { "ph_out", "Ra ngoài" }, { "ph_yes", "Có" }, { "ph_no", "Không" }, { "ph_dontknow", "Không biết" },
                { "sos_1", "Cần giúp gấp!" }, { "sos_2", "Gọi bác sĩ." }, { "sos_3", "Đau quá." }, { "sos_4", "Gọi gia đình." },
                { "ui_greeting_morning", "Chào buổi sáng" }, { "ui_greeting_afternoon", "Chào buổi chiều" }, { "ui_greeting_evening", "Chào buổi tối" }, { "ui_greeting_night", "Chúc ngủ ngon" },
                { "ui_how_feeling", "Cảm thấy thế nào?" }, { "mood_great", "Tuyệt" }, { "mood_okay", "Bình thường" }, { "mood_tired", "Mệt" }, { "mood_pain", "Đau" },
                { "ui_quick_actions", "Hành động" }, { "ui_action_comm_title", "Giao tiếp" }, { "ui_action_comm_sub", "Gõ văn bản" },
                { "ui_action_sos_title", "Khẩn cấp" }, { "ui_action_sos_sub", "Trợ giúp" },
                { "ui_type_here", "Gõ vào đây..." }, { "ui_speak", "Đọc" }, { "ui_emergency_msg", "Tin nhắn SOS" },
                { "ui_appearance_lang", "Giao diện" }, { "ui_app_lang", "Ngôn ngữ" }, { "ui_theme", "Chủ đề" },
                { "ui_voice_tts", "Giọng nói" }, { "ui_speech_rate", "Tốc độ" }, { "ui_voice_pitch", "Độ cao" },
                { "ui_haptics", "Rung" }, { "ui_test_voice", "Thử giọng" }, { "ui_test_phrase", "Xin chào! Đây là thử nghiệm." },
                { "ui_phrase_mgmt", "Quản lý" }, { "ui_no_phrases", "Chưa có cụm từ." },
                { "ui_pro_sub", "Đăng ký PRO" }, { "ui_pro_active", "HOẠT ĐỘNG" }, { "ui_pro_desc", "Xóa giới hạn." },
                { "ui_learn_more", "Tìm hiểu" },
                { "ui_create_phrase", "Tạo" }, { "ui_category", "Danh mục:" }, { "ui_icon", "Biểu tượng:" }, { "ui_cancel", "Hủy" }, { "ui_save", "Lưu" },
                { "ui_unlimited", "Không giới hạn" }, { "ui_phrases_left", "còn lại" },
                { "ui_menu", "Menu" }
            }
        },
        {
            "th-TH", new()
            {
                { "tab_main", "หน้าหลัก" }, { "tab_comm", "สื่อสาร" }, { "tab_sos", "ฉุกเฉิน" }, { "tab_settings", "ตั้งค่า" },
                { "theme_sys", "ระบบ" }, { "theme_dark", "มืด" }, { "theme_light", "สว่าง" },
                { "cat_basic", "พื้นฐาน" }, { "cat_health", "สุขภาพ" }, { "cat_needs", "ความต้องการ" }, { "cat_answers", "คำตอบ" },
                { "ph_hello", "สวัสดี" }, { "ph_please", "ได้โปรด" }, { "ph_thanks", "ขอบคุณ" }, { "ph_tired", "เหนื่อย" },
                { "ph_headache", "ปวดหัว" }, { "ph_rest", "พัก" }, { "ph_drink", "ดื่ม" },
                { "ph_eat", "กิน" }, { "ph_out", "ออกไป" }, { "ph_yes", "ใช่" }, { "ph_no", "ไม่" }, { "ph_dontknow", "ไม่รู้" },
                { "sos_1", "ช่วยด้วย!" }, { "sos_2", "เรียกหมอ" }, { "sos_3", "เจ็บมาก" }, { "sos_4", "โทรหาครอบครัว" },
                { "ui_greeting_morning", "อรุณสวัสดิ์" }, { "ui_greeting_afternoon", "สวัสดี" }, { "ui_greeting_evening", "สวัสดี" }, { "ui_greeting_night", "ราตรีสวัสดิ์" },
                { "ui_how_feeling", "รู้สึกอย่างไร?" }, { "mood_great", "เยี่ยม" }, { "mood_okay", "ปกติ" }, { "mood_tired", "เหนื่อย" }, { "mood_pain", "เจ็บ" },
                { "ui_quick_actions", "ด่วน" }, { "ui_action_comm_title", "สื่อสาร" }, { "ui_action_comm_sub", "พิมพ์" },
                { "ui_action_sos_title", "ฉุกเฉิน" }, { "ui_action_sos_sub", "ช่วยด้วย" },
                { "ui_type_here", "พิมพ์..." }, { "ui_speak", "พูด" }, { "ui_emergency_msg", "ข้อความฉุกเฉิน" },
                { "ui_appearance_lang", "หน้าตา" }, { "ui_app_lang", "ภาษา" }, { "ui_theme", "ธีม" },
                { "ui_voice_tts", "เสียง" }, { "ui_speech_rate", "ความเร็ว" }, { "ui_voice_pitch", "ระดับ" },
                { "ui_haptics", "สั่น" }, { "ui_test_voice", "ทดสอบ" }, { "ui_test_phrase", "สวัสดี" },
                { "ui_phrase_mgmt", "จัดการ" }, { "ui_no_phrases", "ไม่มี" },
                { "ui_pro_sub", "PRO" }, { "ui_pro_active", "ใช้งาน" }, { "ui_pro_desc", "ไม่จำกัด" },
                { "ui_learn_more", "เพิ่มเติม" },
                { "ui_create_phrase", "สร้าง" }, { "ui_category", "หมวด:" }, { "ui_icon", "ไอคอน:" }, { "ui_cancel", "ยกเลิก" }, { "ui_save", "บันทึก" },
                { "ui_unlimited", "ไม่จำกัด" }, { "ui_phrases_left", "เหลือ" },
                { "ui_menu", "เมนู" }
            }
        },
        {
            "fa-IR", new()
            {
                { "tab_main", "داشبورد" }, { "tab_comm", "ارتباط" }, { "tab_sos", "اضطراری" }, { "tab_settings", "تنظیمات" },
                { "theme_sys", "سیستم" }, { "theme_dark", "تاریک" }, { "theme_light", "روشن" },
                { "cat_basic", "پایه" }, { "cat_health", "سلامتی" }, { "cat_needs", "نیازها" }, { "cat_answers", "پاسخ\u200Cها" },
                { "ph_hello", "سلام" }, { "ph_please", "لطفاً" }, { "ph_thanks", "ممنون" }, { "ph_tired", "خسته\u200Cام" },
                { "ph_headache", "سردرد" }, { "ph_rest", "استراحت" }, { "ph_drink", "نوشیدنی" },
                { "ph_eat", "غذا" }, { "ph_out", "بیرون" }, { "ph_yes", "بله" }, { "ph_no", "خیر" }, { "ph_dontknow", "نمی\u200Cدانم" },
                { "sos_1", "کمک!" }, { "sos_2", "دکتر" }, { "sos_3", "درد" }, { "sos_4", "خانواده" },
                { "ui_greeting_morning", "صبح بخیر" }, { "ui_greeting_afternoon", "عصر بخیر" }, { "ui_greeting_evening", "عصر بخیر" }, { "ui_greeting_night", "شب بخیر" },
                { "ui_how_feeling", "حالت چطوره؟" }, { "mood_great", "عالی" }, { "mood_okay", "خوب" }, { "mood_tired", "خسته" }, { "mood_pain", "درد" },
                { "ui_quick_actions", "سریع" }, { "ui_action_comm_title", "ارتباط" }, { "ui_action_comm_sub", "تایپ" },
                { "ui_action_sos_title", "اضطراری" }, { "ui_action_sos_sub", "کمک" },
                { "ui_type_here", "تایپ..." }, { "ui_speak", "صحبت" }, { "ui_emergency_msg", "پیام\u200Cها" },
                { "ui_appearance_lang", "ظاهر" }, { "ui_app_lang", "زبان" }, { "ui_theme", "پوسته" },
                { "ui_voice_tts", "صدا" }, { "ui_speech_rate", "سرعت" }, { "ui_voice_pitch", "لحن" },
                { "ui_haptics", "لرزش" }, { "ui_test_voice", "تست" }, { "ui_test_phrase", "سلام" },
                { "ui_phrase_mgmt", "مدیریت" }, { "ui_no_phrases", "هیچ" },
                { "ui_pro_sub", "PRO" }, { "ui_pro_active", "فعال" }, { "ui_pro_desc", "نامحدود" },
                { "ui_learn_more", "بیشتر" },
                { "ui_create_phrase", "جدید" }, { "ui_category", "دسته:" }, { "ui_icon", "آیکون:" }, { "ui_cancel", "لغو" }, { "ui_save", "ذخیره" },
                { "ui_unlimited", "نامحدود" }, { "ui_phrases_left", "باقی" },
                { "ui_menu", "منو" }
            }
        },
        {
            "ur-PK", new()
            {
                { "tab_main", "ڈیش بورڈ" }, { "tab_comm", "مواصلات" }, { "tab_sos", "ہنگامی" }, { "tab_settings", "ترتیبات" },
                { "theme_sys", "سسٹم" }, { "theme_dark", "تاریک" }, { "theme_light", "روشن" },
                { "cat_basic", "بنیادی" }, { "cat_health", "صحت" }, { "cat_needs", "ضروریات" }, { "cat_answers", "جوابات" },
                { "ph_hello", "ہیلو" }, { "ph_please", "براہ کرم" }, { "ph_thanks", "شکریہ" }, { "ph_tired", "تھکا ہوا" },
                { "ph_headache", "سردرد" }, { "ph_rest", "آرام" }, { "ph_drink", "پینا" },
                { "ph_eat", "کھانا" }, { "ph_out", "باہر" }, { "ph_yes", "ہاں" }, { "ph_no", "نہیں" }, { "ph_dontknow", "نہیں معلوم" },
                { "sos_1", "مدد!" }, { "sos_2", "ڈاکٹر" }, { "sos_3", "درد" }, { "sos_4", "خاندان" },
                { "ui_greeting_morning", "صبح بخیر" }, { "ui_greeting_afternoon", "سہ پہر بخیر" }, { "ui_greeting_evening", "شام بخیر" }, { "ui_greeting_night", "شب بخیر" },
                { "ui_how_feeling", "کیسا محسوس کر رہے ہیں؟" }, { "mood_great", "بہت اچھا" }, { "mood_okay", "ٹھیک" }, { "mood_tired", "تھکا ہوا" }, { "mood_pain", "درد" },
                { "ui_quick_actions", "فوری" }, { "ui_action_comm_title", "مواصلات" }, { "ui_action_comm_sub", "ٹائپ" },
                { "ui_action_sos_title", "ہنگامی" }, { "ui_action_sos_sub", "مدد" },
                { "ui_type_here", "ٹائپ..." }, { "ui_speak", "بولیں" }, { "ui_emergency_msg", "پیغامات" },
                { "ui_appearance_lang", "ظاہری شکل" }, { "ui_app_lang", "زبان" }, { "ui_theme", "تھیم" },
                { "ui_voice_tts", "آواز" }, { "ui_speech_rate", "رفتار" }, { "ui_voice_pitch", "پچ" },
                { "ui_haptics", "وائبریشن" }, { "ui_test_voice", "ٹیسٹ" }, { "ui_test_phrase", "ہیلو" },
                { "ui_phrase_mgmt", "انتظام" }, { "ui_no_phrases", "کوئی نہیں" },
                { "ui_pro_sub", "PRO" }, { "ui_pro_active", "فعال" }, { "ui_pro_desc", "لامحدود" },
                { "ui_learn_more", "مزید" },
                { "ui_create_phrase", "نیا" }, { "ui_category", "زمرہ:" }, { "ui_icon", "آئیکن:" }, { "ui_cancel", "منسوخ" }, { "ui_save", "محفوظ" },
                { "ui_unlimited", "لامحدود" }, { "ui_phrases_left", "باقی" },
                { "ui_menu", "مینو" }
            }
        },
        {
            "bn-IN", new()
            {
                { "tab_main", "ড্যাশবোর্ড" }, { "tab_comm", "যোগাযোগ" }, { "tab_sos", "জরুরি" }, { "tab_settings", "সেটিংস" },
                { "theme_sys", "সিস্টেম" }, { "theme_dark", "ডার্ক" }, { "theme_light", "লাইট" },
                { "cat_basic", "প্রাথমিক" }, { "cat_health", "স্বাস্থ্য" }, { "cat_needs", "চাহিদা" }, { "cat_answers", "উত্তর" },
                { "ph_hello", "হ্যালো" }, { "ph_please", "দয়া করে" }, { "ph_thanks", "ধন্যবাদ" }, { "ph_tired", "ক্লান্ত" },
                { "ph_headache", "মাথাব্যথা" }, { "ph_rest", "বিশ্রাম" }, { "ph_drink", "পান" },
                { "ph_eat", "খাওয়া" }, { "ph_out", "বাইরে" }, { "ph_yes", "হ্যাঁ" }, { "ph_no", "না" }, { "ph_dontknow", "জানি না" },
                { "sos_1", "সাহায্য!" }, { "sos_2", "ডাক্তার" }, { "sos_3", "ব্যথা" }, { "sos_4", "পরিবার" },
                { "ui_greeting_morning", "সুপ্রভাত" }, { "ui_greeting_afternoon", "শুভ বিকাল" }, { "ui_greeting_evening", "শুভ সন্ধ্যা" }, { "ui_greeting_night", "শুভ রাত্রি" },
                { "ui_how_feeling", "কেমন বোধ করছেন?" }, { "mood_great", "দারুণ" }, { "mood_okay", "ঠিক" }, { "mood_tired", "ক্লান্ত" }, { "mood_pain", "ব্যথা" },
                { "ui_quick_actions", "দ্রুত" }, { "ui_action_comm_title", "যোগাযোগ" }, { "ui_action_comm_sub", "টাইপ" },
                { "ui_action_sos_title", "জরুরি" }, { "ui_action_sos_sub", "সাহায্য" },
                { "ui_type_here", "টাইপ..." }, { "ui_speak", "বলুন" }, { "ui_emergency_msg", "বার্তা" },
                { "ui_appearance_lang", "চেহারা" }, { "ui_app_lang", "ভাষা" }, { "ui_theme", "থিম" },
                { "ui_voice_tts", "ভয়েস" }, { "ui_speech_rate", "গতি" }, { "ui_voice_pitch", "পিচ" },
                { "ui_haptics", "ভাইব্রেশন" }, { "ui_test_voice", "টেস্ট" }, { "ui_test_phrase", "হ্যালো" },
                { "ui_phrase_mgmt", "পরিচালনা" }, { "ui_no_phrases", "নেই" },
                { "ui_pro_sub", "PRO" }, { "ui_pro_active", "সক্রিয়" }, { "ui_pro_desc", "আনলিমিটেড" },
                { "ui_learn_more", "আরও" },
                { "ui_create_phrase", "নতুন" }, { "ui_category", "ক্যাটাগরি:" }, { "ui_icon", "আইকন:" }, { "ui_cancel", "বাতিল" }, { "ui_save", "সেভ" },
                { "ui_unlimited", "আনলিমিটেড" }, { "ui_phrases_left", "বাকি" },
                { "ui_menu", "মেনু" }
            }
        },
        {
            "nl-NL", new()
            {
                { "tab_main", "Dashboard" }, { "tab_comm", "Communicator" }, { "tab_sos", "SOS" }, { "tab_settings", "Instellingen" },
                { "theme_sys", "Systeem" }, { "theme_dark", "Donker" }, { "theme_light", "Licht" },
                { "cat_basic", "Basis" }, { "cat_health", "Gezondheid" }, { "cat_needs", "Behoeften" }, { "cat_answers", "Antwoorden" },
                { "ph_hello", "Hallo" }, { "ph_please", "Alstublieft" }, { "ph_thanks", "Dank je" }, { "ph_tired", "Ik ben moe" },
                { "ph_headache", "Hoofdpijn" }, { "ph_rest", "Rust" }, { "ph_drink", "Drinken" },
                { "ph_eat", "Eten" }, { "ph_out", "Naar buiten" }, { "ph_yes", "Ja" }, { "ph_no", "Nee" }, { "ph_dontknow", "Weet niet" },
                { "sos_1", "Hulp!" }, { "sos_2", "Dokter" }, { "sos_3", "Pijn" }, { "sos_4", "Familie" },
                { "ui_greeting_morning", "Goedemorgen" }, { "ui_greeting_afternoon", "Goedemiddag" }, { "ui_greeting_evening", "Goedenavond" }, { "ui_greeting_night", "Goedenacht" },
                { "ui_how_feeling", "Hoe voel je je?" }, { "mood_great", "Geweldig" }, { "mood_okay", "Oké" }, { "mood_tired", "Moe" }, { "mood_pain", "Pijn" },
                { "ui_quick_actions", "Acties" }, { "ui_action_comm_title", "Communicator" }, { "ui_action_comm_sub", "Typen" },
                { "ui_action_sos_title", "Noodgeval" }, { "ui_action_sos_sub", "Hulp" },
                { "ui_type_here", "Typ hier..." }, { "ui_speak", "Spreek" }, { "ui_emergency_msg", "Noodberichten" },
                { "ui_appearance_lang", "Uiterlijk" }, { "ui_app_lang", "Taal" }, { "ui_theme", "Thema" },
                { "ui_voice_tts", "Stem" }, { "ui_speech_rate", "Snelheid" }, { "ui_voice_pitch", "Toon" },
                { "ui_haptics", "Trilling" }, { "ui_test_voice", "Testen" }, { "ui_test_phrase", "Hallo" },
                { "ui_phrase_mgmt", "Zinnen" }, { "ui_no_phrases", "Geen zinnen" },
                { "ui_pro_sub", "PRO" }, { "ui_pro_active", "ACTIEF" }, { "ui_pro_desc", "Onbeperkt" },
                { "ui_learn_more", "Meer info" },
                { "ui_create_phrase", "Nieuw" }, { "ui_category", "Categorie:" }, { "ui_icon", "Icoon:" }, { "ui_cancel", "Annuleren" }, { "ui_save", "Opslaan" },
                { "ui_unlimited", "Onbeperkt" }, { "ui_phrases_left", "over" },
                { "ui_menu", "Menu" }
            }
        }
    };
}
