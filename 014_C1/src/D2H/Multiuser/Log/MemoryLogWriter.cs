using System.Text;

namespace C1.D2H.Multiuser.Log {
	/// <summary>
	/// Производный от LogWriter класс ведет лог в памяти, пока папка проекта не известна;
	/// FileLogWriter затем дописывает его в файл.
	/// </summary>
	class MemoryLogWriter : LogWriter {
		private StringBuilder _text = new StringBuilder();

		internal MemoryLogWriter(): base() {
		}

		/// <summary>
		/// Продолжает лог, начатый в памяти: открытые блоки и записи переносятся.
		/// </summary>
		internal MemoryLogWriter(ILog logger): this() {
			MemoryLogWriter mlog = logger as MemoryLogWriter;
			if (mlog != null) {
				_callStack = (System.Collections.Stack)mlog._callStack.Clone();
				Enable = mlog.Enable;
				_text.Append(mlog._text.ToString());
			}
		}

		protected override void Write(string msg) {
			_text.Append(msg + "\r\n");
		}

		public override string ToString() {
			return _text.ToString();
		}
	}
}
