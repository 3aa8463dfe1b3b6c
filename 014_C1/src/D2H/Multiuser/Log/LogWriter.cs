using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace C1.D2H.Multiuser.Log {
	/// <summary>
	/// Абстрактный класс ведения лога. Реализует ILog, запись выполняется в производных классах.
	/// </summary>
	abstract class LogWriter : ILog {
		protected const string Separator = "      ";

		protected bool _enable;
		internal protected Stack _callStack;

		internal LogWriter() {
			_enable = true;
			// 30 is only the initial capacity, and the stack grows past it.
			_callStack = new Stack(30);
		}

		/// <summary>
		/// Проверяет текущую глубину вложенности логера.
		/// </summary>
		public bool CheckDepth(int probableDepth) {
			if (Depth != probableDepth) {
				string errMsg = string.Format("Current depth is {0}, but should be {1}. Log file can contain incorrect information.", Depth, probableDepth);
				((ILog)this).WriteString(errMsg);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Показывает сколько записей о вызвавшихся функциях на данный момент не закрыто закрывающимся блоком. Только для чтения.
		/// </summary>
		public int Depth { get { return _callStack.Count; } }

		public bool Enable {
			get { return _enable; }
			set { _enable = value; }
		}

		#region ILog Members

		/// <summary>
		/// Создать новый лог. 
		/// </summary>
		public virtual bool CreateNewLog() { return false; }

		/// <summary>
		/// Записать стартовую строку c записью в стек об начале процедуры с строковым параметром, 
		/// включая разделители, время создания записи, отступы.
		/// Accepts &amp; Pushes
		/// </summary>
		/// <param name="title">строковый параметр</param>
		public virtual void BeginWrite(string title) {
			// While disabled, nothing is pushed. EndWrite also returns early, so the stack stays
			// unchanged.
			if(!Enable) return;
			Write(GetMargin()+"> "+title + Separator+ DateTime.Now.ToString("G"));
			_callStack.Push(title);
		}

		/// <summary>
		/// Вызывает BeginWrite(string title), где параметр title представляет собой Имя объекта + Имя вызыванного метода объекта.
		/// Accepts &amp; Pushes
		/// </summary>
		/// <param name="obj">объект, кот.вызвал метод</param>
		/// <param name="title">вызванный метод</param>
		public void BeginWrite(object obj, string title) {
			if(!Enable) return;
			string header= obj.GetType().Name+"."+title;
			BeginWrite(header);
		}

		/// <summary>
		/// Записывает строку в лог, включая отступы от левого края, в зависимости от 
		/// количество положений записи в стеке BeginWrite/EndWrite
		/// Accepts &amp; Writes
		/// </summary>
		/// <param name="logMessage">строка</param>
		public virtual void WriteString(string logMessage) {
			if(!Enable) return;
			// Messages sit one space deeper than their block header. At depth 2 the header has 2
			// spaces and the message 3.
			Write(GetMargin(Depth+1)+logMessage);
		}
		/// <summary>
		/// Записывает в лог строку-заключение о завершении процедуры или участка кода
		/// со вниманием к записям стека
		/// Accepts &amp; Writes &amp; Pops
		/// </summary>
		public virtual void EndWrite() {
			if(!Enable) return;
			// An EndWrite with no open block is ignored rather than popping an empty stack.
			if(Depth==0) return;
			string title= (string)_callStack.Pop();
			// When the outermost block closes, a separator line follows so top-level operations
			// are visually apart.
			Write(GetMargin()+"< "+title + Separator + DateTime.Now.ToString("G") + (Depth == 0 ? "\r\n--------------------------------------------------------\r\n" : string.Empty));
		}

		#endregion

		protected virtual string GetMargin(int level) {
			return new string(' ', level);
		}

		protected virtual string GetMargin() {
			return GetMargin( Depth );
		}

		#region Abstract

		/// <summary>
		/// Сделать запись в лог
		/// </summary>
		/// <param name="msg">Строка-записи</param>
		protected abstract void Write(string msg);

		#endregion
	}


	/// <summary>
	/// Производный от LogWriter класс ведет запись лога в файл
	/// </summary>
	class FileLogWriter : LogWriter {

		#region Static

		/// <summary>
		/// 2097152 = 2 × 1024 × 1024 bytes. The check runs only when a top-level block begins.
		/// </summary>
		private const int LogFileMaxSize = 2097152; // 2 Mb

		#endregion

		readonly string[] LogFileNames= new string[] { @"Log\log.txt", "logold.txt" };

		private string _logFilePath;

		internal FileLogWriter(string logFilesDir): base() {
			// For example, "C:\X" gives "C:\X\D2HTeamTemp\Log\log.txt".
			_logFilePath = Path.Combine(logFilesDir, Path.Combine("D2HTeamTemp",LogFileNames[0]));
			string Dir = Path.GetDirectoryName(_logFilePath);
			if (!Directory.Exists(Dir)) Directory.CreateDirectory(Dir);
		}

		/// <summary>
		/// Создает файловый лог и записывает в него все, что было записано во временный лог в памяти
		/// </summary>
		/// <param name="logFilesDir">Путь к директории лога</param>
		/// <param name="logger">лог</param>
		internal FileLogWriter(string logFilesDir, MemoryLogWriter logger): this(logFilesDir) {
			if( logger != null) {
				// The stack is cloned so that open blocks begun in the memory log keep their
				// indentation here, and a later EndWrite can close them with the right title.
				_callStack = (Stack)logger._callStack.Clone();
				Enable = logger.Enable;
				Append(logger);
			}
		}

		/// <summary>
		/// Дописывает в файл содержимое лога из памяти
		/// </summary>
		internal void Append(MemoryLogWriter mlog) {
			string tempres = mlog.ToString();
			// Write adds its own "\r\n", so one trailing CRLF is removed from the memory text to
			// avoid an empty line in the file.
			if (tempres.Length > 1 && tempres[tempres.Length-1] == '\n' && tempres[tempres.Length-2] =='\r')
				tempres = tempres.Remove(tempres.Length-2, 2);
			Write(tempres);
		}

		/// <summary>
		/// Если открытых записей нет и размер лога превысил определенный размер,
		/// стартует новый лог 
		/// </summary>
		/// <param name="title"></param>
		public override void BeginWrite(string title) {
			// The log rolls over only at depth 0, so a begin/end pair is never split between the
			// current file and the backup.
			if( Depth == 0 ) {
				FileInfo fi = new FileInfo(_logFilePath);
				if ( fi.Exists && fi.Length > LogFileMaxSize)
					CreateNewLog(fi);
			}
			base.BeginWrite(title);
		}

		/// <summary>
		/// Создать новый лог. Старый лог переносится в резервный файл.
		/// </summary>
		public override bool CreateNewLog() {
			FileInfo fi = new FileInfo(_logFilePath);
			return CreateNewLog(fi);
		}

		protected bool CreateNewLog(FileInfo log) {
			bool res = false;
			if (log != null && log.Exists) {
				try {
					// The backup goes in the same folder as log.txt, which is the Log subfolder.
					// Any older backup is deleted first because MoveTo throws if the target
					// exists.
					string newname = Path.Combine( log.DirectoryName, LogFileNames[1] );
					if (File.Exists(newname)) File.Delete(newname);
					log.MoveTo(newname);
					res = true;
				} catch (System.Threading.ThreadAbortException) {
					throw;
				} catch (Exception) {
				}
			}
			return res;
		}

		protected override void Write(string msg) {
			StreamWriter SW=null;
			try{
				// The file is opened in append mode and closed after each entry. No handle is held
				// between entries, so the file can be moved while it is not being written.
				SW = new StreamWriter(_logFilePath,true);
				SW.Write(msg+"\r\n");
			} catch (System.Threading.ThreadAbortException) {
				throw;
			} catch (Exception){
			} finally {
				if (SW != null) { SW.Close(); SW = null; }
			}
		}
	}

}
