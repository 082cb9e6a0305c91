using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Pdfium.Net.Wrapper
{
    /// <summary> The matches of a search over the pages from StartPage to EndPage. </summary>
    public class TextMatches
    {
        public TextMatches(int startPage, int endPage, IList<TextMatch> matches)
        {
            StartPage = startPage;
            EndPage = endPage;
            Items = new ReadOnlyCollection<TextMatch>(matches);
        }

        public int StartPage { get; }

        public int EndPage { get; }

        /// <summary> The matches in page order. </summary>
        public ReadOnlyCollection<TextMatch> Items { get; }
    }

    /// <summary> One match: the text found and where it stands. </summary>
    public class TextMatch
    {
        public TextMatch(string text, PageTextSpan textSpan, int page)
        {
            Text = text;
            TextSpan = textSpan;
            Page = page;
        }

        public string Text { get; }

        public PageTextSpan TextSpan { get; }

        public int Page { get; }
    }

    /// <summary> A run of characters on a page: Count characters from character Index. </summary>
    public struct PageTextSpan
    {
        public PageTextSpan(int page, int index, int count)
        {
            Page = page;
            Index = index;
            Count = count;
        }

        public int Page { get; }

        public int Index { get; }

        public int Count { get; }
    }
}
