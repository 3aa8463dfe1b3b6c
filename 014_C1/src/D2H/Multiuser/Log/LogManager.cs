/*
 * Holds one ILog and picks its implementation from ProjectPath: an in-memory writer while no path
 * is set, and a file writer once one is. Every write, depth and enable member creates the logger
 * on first use if none exists yet, and most of them run under lock(this) so that all threads share
 * one logger instance. The first non-empty path hands the current memory writer to the new file
 * writer's constructor. ReCreateLogger switches back to a memory writer and returns the logger it
 * replaced.
 */
using System;

namespace C1.D2H.Multiuser.Log
{
  public class LogManager
  {
    private string _projectPath;
    private ILog   _logger;

    public LogManager()
    {
      _logger = null;
      _projectPath = string.Empty;
    }

    public string ProjectPath
    {
      get
      {
        return _projectPath;
      }

      set
      {
        // The setter also runs when the current path is empty, so assigning an empty path again
        // still builds a new memory writer. A null value differs from the empty string and also
        // enters.
        if( _projectPath != value || _projectPath.Length == 0 )
        {
          if( (value == null) || (value.Length == 0) )
          {
            // The new memory writer receives the previous logger, whether that was a file writer
            // or a memory writer.
            _logger = new MemoryLogWriter( _logger );
            value = string.Empty;
          }
          else 
          {
            // The `as` cast yields null when _logger is still null, as it is right after
            // construction.
            if( _projectPath.Length == 0 )
            {
              _logger = new FileLogWriter( value, _logger as MemoryLogWriter );
            }
            else
            {
              // Moving from one path to another starts a fresh file writer with no link to the
              // previous logger.
              _logger = new FileLogWriter( value );
            }
          }

          // A null value has already been turned into an empty string here, so the Length checks
          // elsewhere never meet null.
          _projectPath = value;
        }
      }
    }

    public ILog ReCreateLogger()
    {
      // The logger is captured before the setter replaces it. The setter always runs for an empty
      // value, because either the path differs or it is already empty.
      ILog prevLogger = _logger;

      this.ProjectPath = string.Empty;
      return prevLogger;
    }

    private ILog CreateLogger()
    {
      if (_projectPath.Length == 0)
      {
        return new MemoryLogWriter();
      }
      return new FileLogWriter(_projectPath);
    }

    public void BeginWrite(string title)
    {
      lock (this)
      {
        if (_logger == null)
        {
          _logger = CreateLogger();
        }
        _logger.BeginWrite(title);
      }
    }

    public void BeginWrite(Object obj, string title)
    {
      lock (this)
      {
        if (_logger == null)
        {
          _logger = CreateLogger();
        }
        _logger.BeginWrite(obj, title);
      }
    }

    public void WriteString( string logMessage )
    {
      lock( this )
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        _logger.WriteString( logMessage );
      }
    }

    public void WriteString( string format, params object[] args )
    {
      lock( this )
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        // Formatting is skipped while logging is disabled, so args are never formatted for
        // nothing.
        if( _logger.Enable )
        {
          string buff = string.Format( format, args );
          _logger.WriteString(buff);
        }
      }
    }

    public void EndWrite()
    {
      lock( this )
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        _logger.EndWrite();
      }
    }

    public void EndWrite(int stopDepthLevel)
    {
      lock (this)
      {
        if (_logger == null)
        {
          _logger = CreateLogger();
        }
        // Closes levels until Depth reaches stopDepthLevel. For example, depth 3 with a stop of 1
        // calls EndWrite twice. The loop breaks if a call fails to lower the depth, which prevents
        // an endless loop. Depth takes the same lock again, which Monitor allows on the same
        // thread.
        while (Depth > stopDepthLevel)
        {
          int prevDepth = Depth;
          _logger.EndWrite();
          if (Depth >= prevDepth)
          {
            break;
          }
        }
      }
    }

    public bool CreateNewLog()
    {
      bool result;
      lock( this )
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        result = _logger.CreateNewLog();
      }
      return result;
    }

    public bool CheckDepth( int probableDepth )
    {
      bool result;
      lock( this )
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        result = _logger.CheckDepth( probableDepth );
      }
      return result;
    }

    public int Depth
    {
      get
      { 

        int depth;
        lock( this )
        {
          if( _logger == null )
          {
            _logger = CreateLogger();
          }
          depth = _logger.Depth;
        }
        return depth;
      }
    }

    public bool Enable
    {
      get 
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        return _logger.Enable;
      }

      set 
      {
        if( _logger == null )
        {
          _logger = CreateLogger();
        }
        _logger.Enable = value;
      }
    }
  }
}
