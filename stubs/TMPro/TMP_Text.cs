// Stand-in for TMPro (TextMesh Pro) text components: TMP_Text, TextMeshPro, TextMeshProUGUI and the
// text info they report. Written from the project's callers; renders nothing. The text info is a
// plain layout of the set text (rich-text tags skipped, one line per '\n', no wrapping, each
// character half an em wide) so code that measures lines and characters gets consistent numbers.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Left,
        Center
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        private string m_Text = "";
        private TMP_TextInfo m_TextInfo;
        private string m_LaidOutText;
        private float m_LaidOutSize;
        private float m_Width;

        public virtual string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }

        public TMP_FontAsset font { get; set; }
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.Left;
        public float fontSize { get; set; } = 36f;
        public float fontSizeMin { get; set; } = 18f;
        public float fontSizeMax { get; set; } = 72f;
        public float characterSpacing { get; set; }

        /// <summary>World units per font point: 1 on a canvas, a tenth for text in the world.</summary>
        protected virtual float unitsPerPoint => 1f;

        public TMP_TextInfo textInfo
        {
            get
            {
                Layout();
                return m_TextInfo;
            }
        }

        public float preferredWidth
        {
            get
            {
                Layout();
                return m_Width;
            }
        }

        public Bounds textBounds
        {
            get
            {
                Layout();
                float height = m_TextInfo.lineInfo.Length * fontSize * unitsPerPoint;
                return new Bounds(new Vector3(m_Width / 2f, -height / 2f, 0f), new Vector3(m_Width, height, 0f));
            }
        }

        public void SetText(string sourceText)
        {
            text = sourceText;
        }

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            m_LaidOutText = null;
            Layout();
        }

        public void UpdateVertexData()
        {
        }

        private void Layout()
        {
            if (m_TextInfo != null && ReferenceEquals(m_LaidOutText, m_Text) && m_LaidOutSize == fontSize)
            {
                return;
            }
            m_LaidOutText = m_Text;
            m_LaidOutSize = fontSize;
            float em = fontSize * unitsPerPoint;
            var chars = new List<TMP_CharacterInfo>();
            var lines = new List<TMP_LineInfo>();
            int line = 0;
            int column = 0;
            m_Width = 0f;
            for (int i = 0; i < m_Text.Length; i++)
            {
                char c = m_Text[i];
                if (c == '<')
                {
                    int close = m_Text.IndexOf('>', i);
                    if (close > i)
                    {
                        i = close;
                        continue;
                    }
                }
                if (column == 0 && lines.Count == line)
                {
                    lines.Add(new TMP_LineInfo { firstCharacterIndex = chars.Count });
                }
                chars.Add(new TMP_CharacterInfo
                {
                    character = c,
                    bottomLeft = new Vector3(column * em * 0.5f, -(line + 1) * em, 0f)
                });
                if (c == '\n')
                {
                    line++;
                    column = 0;
                }
                else
                {
                    column++;
                    m_Width = Mathf.Max(m_Width, column * em * 0.5f);
                }
            }
            m_TextInfo = new TMP_TextInfo
            {
                characterInfo = chars.ToArray(),
                lineInfo = lines.ToArray(),
                characterCount = chars.Count
            };
        }
    }

    public class TextMeshPro : TMP_Text
    {
        protected override float unitsPerPoint => 0.1f;

        /// <summary>The mesh renderer the text needs; added on first use when the object has none.</summary>
        public new Renderer renderer => TryGetComponent(out Renderer r) ? r : gameObject.AddComponent<Renderer>();
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_TextInfo
    {
        public TMP_CharacterInfo[] characterInfo;
        public TMP_LineInfo[] lineInfo;
        public int characterCount;
    }

    public struct TMP_CharacterInfo
    {
        public char character;
        public Vector3 bottomLeft;
    }

    public struct TMP_LineInfo
    {
        public int firstCharacterIndex;
    }
}
