/*
 * Parses Sandcastle-style link text into the pieces of a link. FormatingInfo strips a leading !
 * marker and a leading parenthesized scope and turns + into dots. SandcastleFormatedLink then
 * derives a long name with parenthesized groups and spaces removed, a short name after the last
 * dot, and method arguments from a trailing parenthesis. MethodArgumentLink turns each
 * comma-separated argument into a type name plus a ref, out or params flag. The name properties
 * hold values only after Parse, and StyleName comes from the LinkInfo given to Parse(LinkInfo).
 */
using System;
using System.Collections;

namespace C1.D2H.Sandcastle.Script
{
    // Класс производит парсинг строки, получая все необходимые данные для представления ссылки,
    // информация должна быть форматирована в стиле Sandcastle
    class SandcastleFormatedLink
    {
        // имя типа
        private string _shortName;

        private String _longName;

        //параметры функции
        private MethodArgumentLink[] _methodArgumentLinks;

        // обрабатываемая ссылка
        private LinkInfo _link;

        // информацция о форматировании
        private FormatingInfo _formating;

        // конструтор по умолчанию
        public SandcastleFormatedLink()
        {
            _link = new LinkInfo();
            _formating = new FormatingInfo();
        }

        private static void RemoveWhiteSpace(ref string text)
        {
            if (string.IsNullOrEmpty(text))
                return;
            // Walking backward keeps Remove from shifting characters not yet visited; only spaces
            // are removed, so a b c becomes abc.
            for (int index = text.Length - 1; index >= 0; index--)
            {
                if (text[index] == ' ')
                    text = text.Remove(index, 1);
            }
        }

        private static string ParseLongName(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            string parsedText = text;
            // Each pass cuts the first parenthesized group, and an unmatched opening parenthesis
            // cuts the rest of the text. For example, Ns.Widget.Draw(int, string) becomes
            // Ns.Widget.Draw, and Foo(bar becomes Foo.
            while (true)
            {
                int foundStrIndex = parsedText.IndexOf('(');
                if (foundStrIndex < 0)
                    break;
                int nextFoundStrIndex = parsedText.IndexOf(')', foundStrIndex + 1);

                if (nextFoundStrIndex < 0)
                    parsedText = parsedText.Remove(foundStrIndex);
                else
                    parsedText = parsedText.Remove(foundStrIndex, nextFoundStrIndex - foundStrIndex + 1);
            }
            RemoveWhiteSpace(ref parsedText);
            return parsedText;
        }

        private static string ParseShortName(string longName)
        {
            if (string.IsNullOrEmpty(longName))
                return longName;

            // Ns.Widget.Draw gives Draw; a name without a dot is returned whole.
            int foundStrIndex = longName.LastIndexOf('.');
            if (foundStrIndex >= 0)
                return longName.Substring(foundStrIndex + 1);
            return longName;
        }

        private static MethodArgumentLink[] ParseMethodArgs(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            // Only text ending in a closing parenthesis yields arguments; otherwise the result is
            // null, while Draw() gives an empty array, which distinguishes no argument list from
            // an empty one.
            if (text[text.Length - 1] != ')')
                return null;

            int indexOpenControlChar = text.LastIndexOf('(');

            if (indexOpenControlChar < 0)
                return null;

            // Takes the text inside the last parenthesis, so Draw(ref int, string) gives "ref int,
            // string". The comma split yields "ref int" and " string", and Parse trims each piece.
            text = text.Substring(indexOpenControlChar + 1, text.Length - indexOpenControlChar - 2);

            if (text.Length == 0)
                return new MethodArgumentLink[] { };

            ArrayList argLinks = new ArrayList();
            foreach (string argString in text.Split(new char[] { ',' }))
            {
                MethodArgumentLink argLink = MethodArgumentLink.Parse(argString);
                if (argLink != null)
                    argLinks.Add(argLink);
            }

            return argLinks.ToArray(typeof(MethodArgumentLink)) as MethodArgumentLink[];
        }


        /// <summary>
        /// Formatting is parsed first because the names and arguments are read from its cleaned
        /// text. For example, !Ns.Widget+Inner.Draw(int) sets the ! flag, then gives long name
        /// Ns.Widget.Inner.Draw, short name Draw and one int argument.
        /// </summary>
        public void Parse(string text)
        {

            //  выполняем парсинг форматирования
            _formating.Parse(text);

            text = _formating.TextWithoutSpecialSymbols;

            _longName = ParseLongName(text);
            _shortName = ParseShortName(_longName);
            _methodArgumentLinks = ParseMethodArgs(text);
        }

        public void Parse(LinkInfo link)
        {
            // The link is stored before parsing so StyleName reflects the same link as the parsed
            // names.
            _link = link;
            this.Parse(link.Text);
        }

        // получить информацмю о форматировании
        public FormatingInfo Formating
        {
            get
            {
                return _formating;
            }
        }

        // получить строку, представляющую стиль для sandcastle
        public string StyleName
        {
            get
            {
                return _link.StyleName;
            }
        }

        // получить короткое (в смысле sandcastle) имя типа/члена
        public string ShortName
        {
            get
            {
                return _shortName;
            }
        }

        // получить длинное (в смысле sandcastle) имя типа/члена
        public string LongName
        {
            get
            {
                return _longName;
            }
        }

        //получение параметров функции
        public MethodArgumentLink[] MethodArgumentLinks
        {
            get
            {
                return _methodArgumentLinks;
            }
        }
    }

    // информация о параметре функции
    class MethodArgumentLink
    {
        // имя типа
        String _typeName;

        // входной-выходной
        bool _isRef;

        // выходной параметр
        bool _isOut;

        //добавление массива параметров, заполненных в заданном порядке, нет прямого соответствия в sandcastle
        bool _isParams;

        private MethodArgumentLink(String text)
        {

            // Splits on single spaces. One word is the type name; with two or more words, the
            // second is the type name and the first sets a flag only if it is ref, out or params,
            // so ref int gives Ref and int.
            string[] parts = text.Split(new char[] { ' ' });
            _isRef = false;
            _isOut = false;
            _isParams = false;
            if (parts.Length == 1)
                _typeName = parts[0];
            else if (parts.Length > 1)
            {
                switch (parts[0])
                {
                    case "ref":
                        _isRef = true;
                        break;
                    case "out":
                        _isOut = true;
                        break;
                    case "params":
                        _isParams = true;
                        break;
                }
                _typeName = parts[1];
            }
        }

        public static MethodArgumentLink Parse(string text)
        {
            // Null or blank pieces give null, so ParseMethodArgs skips empty segments such as the
            // one after a trailing comma.
            if (string.IsNullOrEmpty(text))
                return null;
            text = text.Trim();
            if (text.Length == 0)
                return null;

            return new MethodArgumentLink(text);
        }

        // имя типа параметра
        public string TypeName
        {
            get
            {
                return _typeName;
            }
        }

        // проверка выходной ли параметр
        public bool Out
        {
            get
            {
                return _isOut;
            }
        }

        // проверка входной-выходной ли параметр
        public bool Ref
        {
            get
            {
                return _isRef;
            }
        }

        public bool Params
        {
            get
            {
                return _isParams;
            }
        }
    }

    // класс, описывающий информацию по форматированию

    struct FormatingInfo
    {
        // флаг того, что был найден префикс !
        public bool IsMarkedByExclamationSign;

        // позиция знака + в строке
        public int PlusSymbolPosition;

        // длина ссылки на тип без учета хвоста функции
        public int ScopedTextLength;

        // короткая ссылка с учетом специальных символов
        public string TextWithoutSpecialSymbols;

        public void Parse(string text)
        {
            // Every field is reset first, so a reused value never keeps results from an earlier
            // text.
            IsMarkedByExclamationSign = false;
            PlusSymbolPosition = -1;
            ScopedTextLength = 0;
            TextWithoutSpecialSymbols = string.Empty;

            if (string.IsNullOrEmpty(text))
                return;

            // обработка нумерации перегруженных методов
            if (text[0] == '!')
            {
                IsMarkedByExclamationSign = true;
                text = text.Remove(0, 1);
            }

            // обработка скоупа
            if (text[0] == '(')
            {
                // For example, (Ns.Widget).Draw finds the closing parenthesis at 10, so
                // ScopedTextLength is 9, the length of Ns.Widget. Removing both parentheses leaves
                // Ns.Widget.Draw.
                int index = text.IndexOf(')', 1);
                if (index > 0)
                {
                    ScopedTextLength = index - 1;
                    text = text.Remove(0, 1);
                    text = text.Remove(index - 1, 1);
                }
            }

            // обработка манглинга шаблонных типов
            PlusSymbolPosition = text.IndexOf('+', 1);
            if (PlusSymbolPosition >= 0)
            { // включен шаблонный тип
                // заменяем на точку
                text = text.Replace('+', '.');
            }

            // запоминаем короткую ссылку
            TextWithoutSpecialSymbols = text;
        }
    }
}
